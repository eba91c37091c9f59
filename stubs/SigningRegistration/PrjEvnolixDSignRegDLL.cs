// Stand-in for the signing program's registration DLL (not available): it always refuses. Every account ID fails the check, and no hash is ever produced, so no key can pass.
namespace PrjEvnolixDSignRegDLL
{
    public class ClsEvnolixReg
    {
        public bool DSignCheckFailed(ref string sAccountID) { return true; }
        public string Hash(ref string sInput, ref string sKey1, ref string sKey2, ref string sKey) { return "ERROR"; }
        public string DHash(ref string sInput, ref string sKey1, ref string sKey2, ref string sKey) { return "ERROR"; }
        public object CreateDeactivationKey(string sInput) { return "ERROR"; }
    }

    public class ClsEvnolixRegClass : ClsEvnolixReg { }
}
