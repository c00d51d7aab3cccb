/*
 * Holds a single process-wide integer status in one static field.
 */
namespace CS02
{
    static public class Calib
    {
        static public int Status;
    }
}
