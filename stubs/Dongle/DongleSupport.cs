// Stand-in for the licence dongle's support class. No dongle can be had here, so it always
// refuses: m_DongleAllowConnect stays false and DoChallange fails, whatever the arguments,
// settings, files or date. Connect therefore stays disabled.
namespace DC200
{
    public class DongleSupport
    {
        public bool m_DongleAllowConnect;

        public void DongleInitialise()
        {
            m_DongleAllowConnect = false;
        }

        public void DonglePrimeRuntime()
        {
        }

        public bool DoChallange()
        {
            return false;
        }

        public string DisplayTitle()
        {
            return "DCDALIO Editor - no dongle found";
        }
    }
}
