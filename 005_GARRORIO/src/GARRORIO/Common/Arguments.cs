/*
 * Parses command-line tokens into a case-insensitive string dictionary and can map them onto an
 * object's properties. Setup splits each token into prefix, name and optional value. A bare token
 * becomes the value of the name just before it, and a name with no value becomes "true". ParseArgs
 * copies the values into writable string and bool properties by reflection. ValidateArgs records
 * keys with no matching property in ArgErrorList. Setup must run first, because the parameterless
 * constructor leaves the dictionary and the error list null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Collections;

namespace GARRORIO.Common
{
    public class Arguments
    {
        public List<string> ArgErrorList;
        private StringDictionary Parameters;

        public bool AnyErrors
        {
            get { return ArgErrorList.Count > 0; }
        }

        public string Errors
        {
            get
            {
                string temp = string.Empty;

                foreach (string tempArg in ArgErrorList)
                {
                    // Each entry, including the last, is followed by "; ", for example "Ukendt
                    // parameter: x; ".
                    temp += tempArg + "; ";

                }

                return temp;
            }
        }

        public string SuppliedArgs { get; private set; }

        public virtual void Setup(string[] Args)
        {
            SuppliedArgs = string.Empty;
            ArgErrorList = new List<string>();
            Parameters = new StringDictionary();
            // Matches a leading -, -- or / and any = or : separator.
            Regex Spliter = new Regex(@"^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled);

            // Removes at most one quote at each end, so "abc" and 'abc' both become abc.
            Regex Remover = new Regex(@"^['""]?(.*?)['""]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

            string Parameter = null;
            string[] Parts;

            // Valid parameters forms:
            // {-,/,--}param{ ,=,:}((",')value(",'))
            // Examples: 
            // -param1 value1 --param2 /param3:"Test-:-work" 
            //   /param4=happy -param5 '--=nice=--'
            foreach (string Txt in Args)
            {
                // Look for new parameters (-,/ or --) and a
                // possible enclosed value (=,:). A token without a prefix after a pending name is
                // its value as it stands, so C:\x.dacpac is not split at the colon.
                Parts = Parameter != null && !Regex.IsMatch(Txt, "^[-/]") ? new[] { Txt } : Spliter.Split(Txt, 3);

                switch (Parts.Length)
                {
                    // Found a value (for the last parameter 
                    // found (space separator))
                    case 1:
                        // A bare token with no pending name is dropped.
                        if (Parameter != null)
                        {
                            // For a duplicate name the first value wins and later ones are
                            // ignored.
                            if (!Parameters.ContainsKey(Parameter))
                            {
                                Parts[0] =
                                    Remover.Replace(Parts[0], "$1");
                                Parameters.Add(Parameter, Parts[0]);
                            }
                            Parameter = null;
                        }

                        break;
                    case 2:
                        // The earlier name had no value, so it is stored as the flag value "true"
                        // before the new name starts pending.
                        if (Parameter != null)
                        {
                            if (!Parameters.ContainsKey(Parameter))
                                Parameters.Add(Parameter, "true");
                        }
                        Parameter = Parts[1];
                        break;

                    case 3:

                        if (Parameter != null)
                        {
                            if (!Parameters.ContainsKey(Parameter))
                                Parameters.Add(Parameter, "true");
                        }

                        // For /database:Foo the parts are "", "database" and "Foo", so the value
                        // is taken from this same token.
                        Parameter = Parts[1];

                        if (!Parameters.ContainsKey(Parameter))
                        {
                            Parts[2] = Remover.Replace(Parts[2], "$1");
                            Parameters.Add(Parameter, Parts[2]);
                        }

                        Parameter = null;
                        break;
                }
            }

            // A name left pending at the end, such as a trailing -verbose, becomes "true".
            if (Parameter != null)
            {
                if (!Parameters.ContainsKey(Parameter))
                    Parameters.Add(Parameter, "true");
            }
        }

        public Arguments()
        {

        }

        public Arguments(string[] Args)
        {
            Setup(Args);
        }

        public string this[string Param]
        {
            get
            {
                // StringDictionary lookups ignore case and return null for a missing key.
                return (Parameters[Param]);
            }
        }

        public ICollection Keys
        {
            get
            {
                return Parameters.Keys;
            }
        }

        protected void ParseArgs(object o, string[] args)
        {

            foreach (string s in args)
            {
                // Every token is followed by one space, so the result ends with a space.
                SuppliedArgs = SuppliedArgs + s + " ";
            }

            System.Reflection.PropertyInfo[] properties = o.GetType().GetProperties();

            foreach (PropertyInfo pi in properties)
            {
                if (pi.CanWrite)
                {
                    //if string type
                    if (pi.PropertyType.IsAssignableFrom(typeof(System.String)))
                    {
                        // Empty or missing values leave the property's current value untouched.
                        if (!string.IsNullOrEmpty(this[pi.Name]))
                        {

                            pi.SetValue(o, this[pi.Name], null);
                        }
                    }


                    if (pi.PropertyType.IsAssignableFrom(typeof(System.Boolean)))
                    {
                        if (!string.IsNullOrEmpty(this[pi.Name]))
                        {

                            // Only "1" or "true" in any case give true, so a bare flag, which is
                            // stored as "true", sets the property to true.
                            pi.SetValue(o, ParseBoolTrue(this[pi.Name]), null);
                        }
                    }


                }
            }

        }

        protected bool ParseBoolTrue(string temp)
        {
            bool retVal = false;

            if (!string.IsNullOrEmpty(temp))
            {
                retVal = (temp == "1" || temp.ToLower() == "true");
            }

            return retVal;
        }

        protected bool ParseBoolFalse(string temp)
        {
            bool retVal = true;

            if (!string.IsNullOrEmpty(temp))
            {
                // The opposite default: only "0" or "false" give false, and empty input gives
                // true.
                retVal = (temp != "0" && temp.ToLower() != "false");
            }

            return retVal;
        }

        protected void ValidateArgs(object o)
        {

            foreach (string strTemp in this.Keys)
            {
                bool found = false;

                PropertyInfo[] properties = o.GetType().GetProperties();

                foreach (PropertyInfo pi in properties)
                {
                    if (pi.CanWrite)
                    {
                        if (pi.PropertyType.IsAssignableFrom(typeof(System.String)) || pi.PropertyType.IsAssignableFrom(typeof(System.Boolean)))
                        {
                            // Property names are lowercased because the dictionary keys are
                            // lowercase, so a property named Database matches the key database.
                            found = found || pi.Name.ToLower() == strTemp;
                        }
                    }
                }

                if (!found)
                {
                    ArgErrorList.Add("Ukendt parameter: " + strTemp);
                }
            }
        }
    }
}
