/*
 * Lets any implementer receive an untyped message object through one method.
 */
namespace Peldevel.Gallery.Devices
{
	public interface IMessageTarget
	{
		void Message(object message);
	}
}
