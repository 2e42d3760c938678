/*
 * Creates a symmetric algorithm of type T by calling its parameterless constructor through
 * reflection.
 */
using System;
using System.Security.Cryptography;

namespace Elsavel.Client.Agent.AppCode.Helpers
{
    internal static class EncryptionHelper
    {
        internal static T CreateSymmetricAlgorithm<T>() where T : SymmetricAlgorithm
        {
            return (T)Activator.CreateInstance(typeof(T));
        }
    }
}
