namespace Peldevel.Gallery.Devices.AuraConnection
{
	/// <summary>
    /// Implement on class that can accept connections from Aura ports
	/// </summary>
	public interface IAcceptAuraConnection
	{
        /// <summary>
        /// Called when a port has connected.
        /// </summary>
        void auraConnect(Port p);
        /// <summary>
        /// Called when an Aura has been connected and is ready to receive commands.
        /// </summary>
        void auraReceive(AuraDeviceD device);
        /// <summary>
        /// Called when an attempted connect has failed.
        /// </summary>
        void auraConnectFailed(Port p);
        /// <summary>
        /// Called when an Aura has disconnected
        /// </summary>
        void auraDisconnect(Port p);
    }
}
