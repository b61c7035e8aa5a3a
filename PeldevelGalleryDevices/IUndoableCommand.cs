/*
 * Implemented by commands that can supply a matching undo AuraCommandD.
 */
namespace Peldevel.Gallery.Devices
{
    public interface IUndoableCommand
    {
        AuraCommandD getUndoCommand();
    }
}
