// Stand-in for NGUI's UISlider: a progress bar that a drag changes.
public class UISlider : UIProgressBar
{
}
