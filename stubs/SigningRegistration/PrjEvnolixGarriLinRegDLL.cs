// Stand-in for the signing program's licence-data DLL (not available): it always refuses; it decrypts and encrypts nothing.
using System;

namespace PrjEvnolixGarriLinRegDLL
{
    public class ClsEvnolixRegClass
    {
        public string NetDataDecrypt1(ref string sData, ref string sKey) { throw new NotSupportedException("Licence data cannot be read."); }
        public string NetDataEncrypt1(ref string sData, ref string sKey) { throw new NotSupportedException("Licence data cannot be written."); }
    }
}
