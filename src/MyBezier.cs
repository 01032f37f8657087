/*
 * Flies its object from the owning character to the weapon's target along a cubic Bezier curve
 * that bulges up or down. The curve is rebuilt every frame from both characters' current
 * positions, so it follows a moving target. t advances by MoveSpeed each frame, not each second.
 * Once t passes 1, it is clamped to 1 and the Weapon is asked to apply damage.
 */
using UnityEngine;

public class MyBezier : MonoBehaviour 
{
	public Bezier	myBezier;
	float			t=0;

	public float	MoveSpeed = 0.016f;

	public bool UpDown = true;		// 곡선일때, true면 위, false면 아래.
	public int CurveValue = 200;	// 얼마만큼 부풀어 오를건지 결정한다.

	GameObject		myChar;
	Char		targetChar;
	//--------------------------------------------------------------
	// 대상과 타겟의 위치에 따라 베지어 곡선이 계산 된다.

	void Start()
	{
		// 본체와 
		myChar = gameObject.GetComponent<Weapon>()._MyChar_.cachingGO;
		targetChar = gameObject.GetComponent<Weapon>().GetTarget();
	}

	void OnEnable()
	{
		myChar = gameObject.GetComponent<Weapon>()._MyChar_.cachingGO;
		targetChar = gameObject.GetComponent<Weapon>().GetTarget();

		t = 0;

		// Each enable picks up or down with equal odds, because Random.Range(0,2) returns 0 or 1.
		if(Random.Range(0,2) == 0)
		{
			UpDown = false;
		}
		else
		{
			UpDown = true;
		}
		
		CalculateBezier();
	}

	void Update() 
	{
		CalculateBezier();
		
		// 현재 t의 좌표를 계산한다.
		Vector3 movePoint = myBezier.GetPointAtTime(t);
				
		// 이동된 좌표값으로 넣어준다.
		this.transform.position = movePoint;

		// 업데이트 마다 속도값을 더해줘서 움직이게 한다.
		t += MoveSpeed;

		// 타켓을 맞췄을때, 데미지 계산.
		if(t > 1)
		{
			t = 1;
			gameObject.GetComponent<Weapon>().SetWeaponDamage();
		}
	}

	void CalculateBezier()
	{
		// If either character is missing, the previous curve is kept.
		if(targetChar == null || myChar == null)
		{
			return;
		}

		float dis_x = targetChar.transform.position.x - myChar.transform.position.x;
		float dis_y = targetChar.transform.position.y - myChar.transform.position.y;
		
		// 베지어 곡선을 만든다.
		if(UpDown == true)
		{
			// The control points sit at one third and two thirds of the straight line, raised or
			// lowered by CurveValue in y; from (0,0) to (300,0) with 200 up, they are (100,200)
			// and (200,200).
			myBezier = new Bezier(myChar.transform.position,
			                      new Vector3(myChar.transform.position.x + (dis_x/3), myChar.transform.position.y + (dis_y/3) + CurveValue,myChar.transform.position.z),
			                      new Vector3(myChar.transform.position.x + (dis_x/3)*2, myChar.transform.position.y + (dis_y/3)*2 + CurveValue,myChar.transform.position.z),
			                      targetChar.transform.position
			                      );
		}
		else
		{
			myBezier = new Bezier(myChar.transform.position,
			                      new Vector3(myChar.transform.position.x + (dis_x/3), myChar.transform.position.y + (dis_y/3) - CurveValue,myChar.transform.position.z),
			                      new Vector3(myChar.transform.position.x + (dis_x/3)*2, myChar.transform.position.y + (dis_y/3)*2 - CurveValue,myChar.transform.position.z),
			                      targetChar.transform.position
			                      );
		}
	}
}
