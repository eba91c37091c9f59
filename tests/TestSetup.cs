using Xunit;

// The programs' windows share Mono's one WinForms thread and font set: run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    internal static class Reflect
    {
        // A private field of one of the programs' forms, read as its code sees it.
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
        }
    }
}
