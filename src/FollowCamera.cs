using UnityEngine;

public class FollowCamera : MonoSingleton<FollowCamera> {
	void Start () {
		// 캐릭터가 움직이는 공간을 계산
		MapStageInfoMgr.CalcCharMovableArea ();
		
		// 라운드 시작 지점으로 카메라 변경
		Transform trCamera = cachingTR;
		Vector3 bakCameraPos = trCamera.localPosition;
		// Adding 640, half the 1280 view width, places the round start at the left edge of the
		// view.
		bakCameraPos.x = MonoSingleton<StageManager>.instance.Get_CurrRoundStartPosX () + 640;
		trCamera.localPosition = bakCameraPos;
	}
}
