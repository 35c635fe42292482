/*
 * Does SQL Server's part for the CLR stored procedures and no more: it calls a StoredProcedures
 * method by name, with the command line's arguments converted to the parameters' Sql types, and
 * prints the return value and every out value.
 *
 * ClrHost <DataLeveringKlient.CLR | DataLeveringKlientMinimal.CLR> <procedure> [argument ...]
 */
using System;
using System.Data.SqlTypes;
using System.Linq;
using System.Reflection;

namespace ClrHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Anvendes: ClrHost <DataLeveringKlient.CLR|DataLeveringKlientMinimal.CLR> <procedure> [argument ...]");
                return 1;
            }

            var assemblies = new[] { typeof(DataLeveringKlient.CLR.StoredProcedures).Assembly, typeof(DataLeveringKlientMinimal.CLR.StoredProcedures).Assembly };
            var type = assemblies.Select(a => a.GetType(args[0] + ".StoredProcedures")).First(t => t != null);
            var method = type.GetMethod(args[1], BindingFlags.Public | BindingFlags.Static);
            var parameters = method.GetParameters();
            var values = new object[parameters.Length];

            for (int i = 0, argument = 2; i < parameters.Length; i++)
            {
                if (!parameters[i].IsOut)
                {
                    values[i] = Convert(args[argument++], parameters[i].ParameterType);
                }
            }

            var result = method.Invoke(null, values);

            if (method.ReturnType != typeof(void))
            {
                Console.WriteLine("return = " + result);
            }
            foreach (var parameter in parameters.Where(p => p.IsOut))
            {
                Console.WriteLine(parameter.Name + " = " + values[parameter.Position]);
            }
            return 0;
        }

        private static object Convert(string value, Type type)
        {
            if (type == typeof(string))
            {
                return value;
            }
            if (type == typeof(SqlString))
            {
                return new SqlString(value);
            }
            return type.GetMethod("Parse", new[] { typeof(string) }).Invoke(null, new object[] { value });
        }
    }
}
