/// <summary>
/// A button drawn by its image only: the click and the screen adaptation of AbstractWidget.
/// </summary>
public class ImageButtonWidget : AbstractWidget
{
}
