using UnityEngine;

public class Info_Network : InfoType {
	// Login
	public bool	bLoginOk = false;			// // 처음 로긴 했는가? true:한적이 있다. false:안했다.
    /// <summary>
    /// Server group number used when choosing text. It starts at 1.
    /// </summary>
    public int	ServerGroup = 1;            // 서버 번호 : 변경 TextManager용        
	
	public Info_Network() {
	}
    public override void Data_Release()
    {
    }
}
