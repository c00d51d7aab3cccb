// Stand-in for OpenNETCF.WindowsCE.Notification.Led of the OpenNETCF Smart Device Framework,
// which no package registry serves. It holds only the members CS02 calls. The device's LEDs,
// click buzzer and backlight channel do not exist on this machine, so setting one does nothing.
namespace OpenNETCF.WindowsCE.Notification
{
    public class Led
    {
        public enum LedState { Off, On }

        public void SetLedStatus(int led, LedState state)
        {
        }
    }
}
