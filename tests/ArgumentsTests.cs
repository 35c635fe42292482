/*
 * Checks how Arguments splits command-line tokens into names and values. A name may start with
 * "-", "--" or "/", and its value may follow after "=" or ":", or come as the next token. Quotes
 * around a value are removed, names are looked up without regard to case, and a name that is
 * absent reads as null. The nested Options class shows the subclass pattern: the base constructor
 * parses the tokens, ParseArgs copies values into properties of matching names, and ValidateArgs
 * then gathers keys that have no such property into Errors.
 */
using GARRORIO.Common;
using Xunit;

namespace DataTransport.Tests
{
    public class ArgumentsTests
    {
        private class Options : Arguments
        {
            public string Database { get; set; }
            public bool Verbose { get; set; }
            public bool Quiet { get; set; }

            /// <summary>
            /// ParseArgs must run before ValidateArgs, since the unknown keys are found among the
            /// values that ParseArgs could not place in a property.
            /// </summary>
            public Options(string[] args) : base(args)
            {
                ParseArgs(this, args);
                ValidateArgs(this);
            }
        }

        [Fact]
        public void Prefixes_separators_quotes_and_bare_values_are_parsed()
        {
            // "-g" is followed by a separate token, so the path after it is taken whole even
            // though it holds a colon and backslashes.
            var args = new Arguments(new[] { "-a=1", "--b:2", "/c:3", "-d", "4", "/e:\"x y\"", "-f", "'z'", "-g", @"C:\Pakker\Db.dacpac" });

            Assert.Equal("1", args["a"]);
            Assert.Equal("2", args["b"]);
            // The name was given as "c", so looking it up as "C" shows that lookup ignores case.
            Assert.Equal("3", args["C"]);
            Assert.Equal("4", args["d"]);
            Assert.Equal("x y", args["e"]);
            Assert.Equal("z", args["f"]);
            Assert.Equal(@"C:\Pakker\Db.dacpac", args["g"]);
            Assert.Null(args["missing"]);
        }

        [Fact]
        public void The_first_of_two_equal_names_wins_and_a_name_without_value_is_true()
        {
            // "/A:2" repeats "a" in another case and is ignored, because the first value is kept.
            // "-flag" is followed by another name, so it has no value, and the same holds for
            // "-last" at the end.
            var args = new Arguments(new[] { "/a:1", "/A:2", "-flag", "-b", "5", "-last" });

            Assert.Equal("1", args["a"]);
            Assert.Equal("true", args["flag"]);
            Assert.Equal("5", args["b"]);
            Assert.Equal("true", args["last"]);
        }

        [Fact]
        public void ParseArgs_fills_properties_and_ValidateArgs_lists_unknown_keys()
        {
            var options = new Options(new[] { "/database:Db1", "-verbose", "/quiet:0", "/other:x" });

            Assert.Equal("Db1", options.Database);
            Assert.True(options.Verbose);
            // "/quiet:0" gives false, so "0" is read as a boolean.
            Assert.False(options.Quiet);
            Assert.True(options.AnyErrors);
            // Each unknown key is written as "Ukendt parameter: <name>; ", trailing separator
            // included.
            Assert.Equal("Ukendt parameter: other; ", options.Errors);
        }
    }
}
