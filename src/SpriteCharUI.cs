/*
 * Shows a character sprite in UI space. Init parents it under the lobby character's sprite parent,
 * builds its sprite data pack with the character shader, then runs the base setup. Picking, sort
 * order and ground culling all go through that data pack, scaled by the world scale the parent
 * gives.
 */
using UnityEngine;

public class SpriteCharUI : SpriteChar
{
	Camera _uiCamera;

	public SpriteCharUI() : base() 
	{}

	protected void Init(CharUI lobbyChar, int iPID, SpriteLinker spriteLinker)
	{
		_charAniCtrl = lobbyChar;
		
		Transform transSelf = this.cachingTR;
		transSelf.parent 				= lobbyChar.trSpriteParent;
		transSelf.localPosition 		= Vector3.zero;
		transSelf.localRotation 		= Quaternion.identity;
		transSelf.localScale 			= Vector3.one;

		SpriteDataPack spriteDataPack;
		Shader shaderForCharSprite      = SpriteDataPackMgr.LoadCharSpriteShader();

		SpriteDataPack.CreateSpriteDataPack(transSelf, spriteLinker, shaderForCharSprite, true, out spriteDataPack);
		spriteDataPack.ApplyAdjustScaleOnUI();

		InitBase(iPID, spriteDataPack);		

		// Runs after the reparenting above, so lossyScale already includes the parent's scale.
		spriteDataPack.AdjustPartsParticleSystemScale(this.cachingTR.lossyScale.y);

		// Kept for CalcGroundCullY, which projects against the UI camera.
		_uiCamera = UICamera.mainCamera;
	}

	protected override void OnDestroy()
	{
		_uiCamera = null;

		base.OnDestroy();
	}

	public void SetSortOrder(int iLayer)
	{
		if(_spriteDataPack != null) {
			_spriteDataPack.SetRendererSortingOrder(iLayer);
		}
	}

	public bool PickingTest(ref Vector2 vPickPos)
	{
		bool bHit = false;
		
		if(_spriteDataPack != null) {
			Transform transSelf = this.cachingTR;
			float fParentScaleY = transSelf.parent.lossyScale.y;
			bHit = _spriteDataPack.HitTestPicking(ref vPickPos, fParentScaleY, transSelf);
		}

		return bHit;
	}

	protected override void CalcGroundCullY(float fGroundCullOffsetY)
	{
		Transform transSelf = this.cachingTR;

		// The offset is in local units, so it is multiplied by the world Y scale before the camera
		// conversion; e.g. offset 10 at lossyScale 0.5 becomes 5.
		float fCullNorY = CameraEffector.CalcGroundCullNormalizedY(_uiCamera, transSelf, fGroundCullOffsetY * transSelf.lossyScale.y);
		SetGroundCullNormalizedY(fCullNorY);
	}

	public void ScaleSprite( float scale )
	{
		cachingTR.localScale = new Vector3( scale, scale, scale );
	}

	public void RotateSprite( float rotY )
	{
		cachingTR.localRotation = Quaternion.Euler( 0.0f, rotY, 0.0f );
	}
}
