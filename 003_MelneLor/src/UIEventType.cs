/// <summary>
/// UI event kinds from None 0 through DragUpdate 21, assigned implicitly in declaration order.
/// </summary>
public enum UIEventType: int
{
	None,
	Submit,
	Click,
	DoubleClick,
	Hover,
	Press,
	Select,
	Scroll,
	DragStart,
	Drag,
	DragOver,
	DragOut,
	DragEnd,
	Drop,
	Key,
	Tooltip,
	LinkClick,
	PixelClick,
	PixelPress,
	SelectionChange,
	LongPress,
	DragUpdate,
}
