using System;

namespace Gardavex.Driver
{
    /// <summary>
    /// Thrown by RegistryHandler when an organisation can't be written.
    /// </summary>
    public class RegistryException : Exception
    {
        public RegistryException(string message) : base(message)
        {
        }
    }
}
