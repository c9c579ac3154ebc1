// Stand-in for the licence provider. It gives this machine's code and never turns any
// registration or activation text into a machine code, so every check against it refuses.
using System;
using System.Security.Cryptography;
using System.Text;

namespace KeyProvider
{
    public static class DynamicInvoker
    {
        /// <summary>
        /// This machine's code: the MD5 of the host name, as 32 lowercase hex digits.
        /// </summary>
        public static object rqRrYE0PS6()
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
            return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
        }

        /// <summary>
        /// Refuses every text: there is no key here.
        /// </summary>
        public static object we3rAtVf4x(object text) => null;
    }
}
