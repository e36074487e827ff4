/*
 * Tells whether a filter pin takes data in (0) or sends it out (1).
 */
namespace VidGrab
{
    public enum TPin_Direction
    {
        PINDIR_INPUT = 0,
        PINDIR_OUTPUT = 1
    }
}
