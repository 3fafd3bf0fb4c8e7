// Stand-in for the SeriousBit licensing library (namespace SeriousBit.Licensing), a licence check's library: only
// the members FormActivate and FormMain's activation check call. There is no signing key here, so creating a serial
// always refuses and no serial is ever valid; nothing in this stand-in ever accepts or makes a key.
using System;

namespace SeriousBit.Licensing
{
    public class SerialsManager
    {
        public SerialsManager(string p_LicensedTo, string p_LicenseKey) { }

        public string PrivateKey { private get; set; }

        public string CreateSerial(long p_Seed, string p_Data)
        {
            throw new NotSupportedException("SeriousBit.Licensing: serials can't be created here.");
        }

        public bool IsValid(string p_Serial)
        {
            return false;
        }

        public SerialInfo GetSerialInfo(string p_Serial)
        {
            throw new NotSupportedException("SeriousBit.Licensing: serials can't be read here.");
        }
    }

    public class SerialInfo
    {
        public string Data { get; private set; }
    }
}
