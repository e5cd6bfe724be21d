/// <summary>
/// Six easing choices, numbered implicitly from zero in declaration order.
/// </summary>
public enum EasingOption
{
	Linear,
	OutCubic,
	Bounce,
	Elastic,
	OutBackCubic,
	ExpoEaseIn
}
