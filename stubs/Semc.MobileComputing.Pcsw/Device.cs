// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the device drivers
// the card core is built on (module, dial-up connection, GPS). Here they only mark the parts the
// simulated module has.
namespace Semc.MobileComputing.Pcsw.Device
{
    public interface IDevice
    {
    }

    public interface IRas
    {
    }

    public interface IGpsDevice
    {
    }

    public class DeviceGcxx : IDevice
    {
    }

    public class Ras : IRas
    {
    }

    public class GpsDevice : IGpsDevice
    {
    }
}
