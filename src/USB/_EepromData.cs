/*
 * XML-serializable holder of the 64 configuration words, whose Version always reads "1.0".
 */
using System;


namespace USB
{
    [Serializable]
    public class _EepromData
    {
        string _Version;
        public string Version { get { return "1.0"; } set { _Version = value; } }
        public uint[] data = new uint[64];
    }
}
