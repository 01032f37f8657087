// Stand-in for the UI kit (NGUI): UISlider, a progress bar the player can drag (the value is kept as on the bar).
public class UISlider : UIProgressBar
{
}
