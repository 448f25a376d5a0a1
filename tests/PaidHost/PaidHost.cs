// Test-only start: switches the billing stand-in to paid, then runs the host's own Main in this process,
// so the paid-purchase tests take the game's verification and credit path. Nothing outside tests/ starts it.
using System.Reflection;

static class PaidHost
{
    static int Main(string[] args)
    {
        Prime31.GoogleIAB.TestPaymentsAccepted = true;
        return (int)Assembly.Load("Host").EntryPoint.Invoke(null, new object[] { args });
    }
}
