/*
 * Throws ArgumentNullException, naming the parameter, when a required argument is null.
 */
using System;

namespace Melretro.WebHelp
{
    internal static class ArgumentHelper
    {
        public static void AssertNotNull(object value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }
    }
}
