// Stand-in for the registration COM DLL of the XBRL program (outside code, not to be had): it always refuses. Its check reports failure, it makes and verifies no key, and its other calls throw.
using System;

namespace PrjEvnolixIXBRLRegDLL
{
    public class ClsEvnolixReg
    {
        public bool IXBRLCheckFailed(ref string code)
        {
            return true;
        }

        public string Hash(string code, string codingNo, string passKey, string separator)
        {
            throw Refused();
        }

        public string DHash(string key, string codingNo, string passKey, string separator)
        {
            throw Refused();
        }

        public object CreateDeactivationKey(string code, string passKey)
        {
            throw Refused();
        }

        internal static Exception Refused()
        {
            return new NotSupportedException("The registration component is not available.");
        }
    }

    public class ClsEvnolixRegClass
    {
        public object NetDataEncrypt1(ref string data, ref string key)
        {
            throw ClsEvnolixReg.Refused();
        }

        public object NetDataDecrypt1(ref string data, ref string key)
        {
            throw ClsEvnolixReg.Refused();
        }
    }
}
