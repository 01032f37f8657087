/// <summary>
/// Sends the tutorial end request on the first click only; bSendPacket is never reset.
/// </summary>
public class Panel_TutorialResult : Panel_Result
{
	private bool bSendPacket;

	public void OnClick_TutorialEnd()
	{
		if (!bSendPacket)
		{
			SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "OnClick_TutorialEnd()\n");
			MonoSingleton<ResultManager>.instance.Send_TutorialEnd();
			bSendPacket = true;
		}
	}
}
