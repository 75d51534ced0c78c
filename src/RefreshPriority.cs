/// <summary>
/// Ranks refresh priorities from SystemIdle up to Send, with NoInvoke at -1.
/// </summary>
public enum RefreshPriority
{
	NoInvoke = -1,
	SystemIdle = 1,
	ApplicationIdle = 2,
	ContextIdle = 3,
	Background = 4,
	Input = 5,
	Loaded = 6,
	Render = 7,
	DataBind = 8,
	Normal = 9,
	Send = 10
}
