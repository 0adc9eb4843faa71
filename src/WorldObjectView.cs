/*
 * An empty subclass that keeps every behaviour of WorldObjectViewBase.
 */
namespace Draterex 
{
    public class WorldObjectView : WorldObjectViewBase
    {
    }
}
