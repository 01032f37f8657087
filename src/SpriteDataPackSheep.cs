/*
 * Builds and recycles a sprite data pack around its own instantiated copy of a character prefab.
 * Create first swaps a SpriteLinker for the prefab that linker loads. It then instantiates that
 * prefab and looks up SpriteInfo and Animation, keeping the instance only when a SpriteAnimator
 * can be made; otherwise it destroys the instance and returns null. Reuse and Unuse move the same
 * GameObject between an owner's parent and a manager transform, toggling it active and attaching
 * or detaching the animation listener.
 */
using UnityEngine;

public class SpriteDataPackSheep : SpriteDataPack
{
    GameObject _gameObject;
    Transform _transform;

    SpriteDataPackSheep(GameObject goInst, SpriteInfo si, SpriteAnimator sa, Animation anim, SpriteLinker spriteLinker, Shader shader4Sprite)
        : base(si, sa, anim, spriteLinker, shader4Sprite, false)
    {
        _gameObject = goInst;
        // The transform is cached once here, so Reuse and Unuse don't fetch it on every call.
        _transform = goInst.transform;
    }

    public GameObject gameObject { get { return _gameObject; } }
    public Transform transform { get { return _transform; } }

    public static SpriteDataPackSheep Create(GameObject prefab)
    {
        SpriteLinker spriteLinker = prefab.GetComponent<SpriteLinker>();
        if (spriteLinker != null)
        {
            // When the given object carries a SpriteLinker, the model is the prefab that linker
            // loads by name; if it can't load one, Create returns null before anything is
            // instantiated.
            prefab = spriteLinker.prefab;
            if (prefab == null) return null;
        }


        SpriteDataPackSheep spriteDP = null;
        GameObject goInst = GameObject.Instantiate(prefab) as GameObject;

		// 필요한 모델 관련 컴포넌트들을 연결시켜 둔다.
        SpriteInfo info = goInst.GetComponent<SpriteInfo>();
		if (info == null)
		{
			info = goInst.GetComponentInChildren<SpriteInfo>();
		}

        if (info != null)
        {
            Animation anim = goInst.GetComponentInChildren<Animation>();
			if (anim != null)
			{
				// SpriteAnimator를 구한다. 없을수도 있다.
				SpriteAnimator sa = SpriteAnimator.CreateSpriteAnimator(info, spriteLinker, anim);
				if(sa != null)
				{
					Shader shader = SpriteDataPackMgr.GetSpriteShader();
					spriteDP = new SpriteDataPackSheep(goInst, info, sa, anim, spriteLinker, shader);
					
					// playAutomatically 설정을 꺼주고 이벤트로 실행합시다.
					anim.playAutomatically = false;
				}
			}
        }

        if (spriteDP == null)
        {
			// sprite animator 생성못했다면 파괴해버려요.
            GameObject.Destroy(goInst);
            goInst = null;
        }

        return spriteDP;
    }


    public override void Destroy()
    {
        // Only this class's references are cleared before the base cleanup; the GameObject itself
        // is not destroyed here.
        _gameObject = null;
        _transform = null;

        base.Destroy();
    }

    public override void SetActive(bool bActive)
    {
        _gameObject.SetActive(bActive);
    }

    public void Reuse(SpriteChar ownerCharSprite, Transform trParent)
    {
        SetActive(true);

        _transform.parent = trParent;
        // Resetting local position, rotation and scale puts the model exactly at the new parent's
        // origin, wherever the previous owner left it.
        _transform.localPosition = Vector3.zero;
        _transform.localRotation = Quaternion.identity;
        _transform.localScale = Vector3.one;

        Anim_SetListener(ownerCharSprite);
    }

    public void Unuse(Transform trMgr)
    {
        // Reparenting to the manager before deactivating means the idle instance no longer moves
        // with its former owner.
        _transform.parent = trMgr;
        SetActive(false);

        Anim_SetListener(null);
    }
}
