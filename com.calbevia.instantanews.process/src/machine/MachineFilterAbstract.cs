/*
 * Abstract contract for filters whose filterPost takes two strings and returns whether a post
 * passes.
 */
namespace com.calbevia.instantanews.process.machine
{
    public abstract class MachineFilterAbstract
    {
        public abstract bool filterPost(string body, string list);
    }
}
