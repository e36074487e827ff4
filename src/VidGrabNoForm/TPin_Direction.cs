/*
 * Same pin direction values for the no-form edition: input 0, output 1.
 */
namespace VidGrabNoForm
{
    public enum TPin_Direction
    {
        PINDIR_INPUT = 0,
        PINDIR_OUTPUT = 1
    }
}
