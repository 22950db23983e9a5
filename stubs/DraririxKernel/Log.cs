// Stand-in for the maker's DraririxKernel Log: warnings go to standard error.
using System;

namespace DraririxKernel.Diagnostics
{
    public class Log
    {
        private readonly Type type;

        private Log(Type type)
        {
            this.type = type;
        }

        public static Log GetLogger(Type type)
        {
            return new Log(type);
        }

        public void Warning(string message)
        {
            Console.Error.WriteLine("WARNING {0}: {1}", type.Name, message);
        }
    }
}
