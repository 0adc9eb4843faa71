/*
 * Empty subclass of GameCameraViewBase that adds no behaviour.
 */
namespace Draterex 
{
    public class GameCameraView : GameCameraViewBase
    {
    }
}
