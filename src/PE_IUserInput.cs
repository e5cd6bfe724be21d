//玩家输入接口
public interface PE_IUserInput
{
	/// <summary>
	/// Get-only members: implementations supply the values, and callers cannot set input through
	/// this interface.
	/// </summary>
	bool BrakeKey { get; }

	float CarSteer { get; }

	int CarSteerPressed { get; }
}
