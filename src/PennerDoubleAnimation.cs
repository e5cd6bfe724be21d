/// <summary>
/// Linear tween: start plus change times time/duration; time 0.5 of 1 gives start + change/2.
/// </summary>
public class PennerDoubleAnimation
{
    public PennerDoubleAnimation()
    {
    }

    public static double Linear(double time, double start, double change, double duration)
    {
        return (((change * time) / duration) + start);
    }
}
