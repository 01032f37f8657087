/*
 * Shows a short touch animation wherever the left mouse button goes down. Load builds a pool of
 * five effect instances under the UI camera. Each press plays the first idle instance at the
 * pointer, and the animation watcher deactivates it when the clip ends, returning it to the pool.
 * If all five are playing, the press shows nothing. Init keeps Update off until Load runs.
 */
using UnityEngine;
using Global = SR_Global;

/// <summary>
/// 버튼 외 모든 터치 이펙트는 여기서..
/// </summary>
public class TouchManager : MonoSingleton<TouchManager>
{
    private struct TouchEffect
    {
        private GameObject go;
        private Transform tr;

        private Animator anim;
        private EffectAnimWatcher animWatcher;

        public TouchEffect(Object prefab, Transform trParent)
        {
            // Instances start inactive, and an inactive instance is what OnTouchEffect treats as
            // free.
            go = GameObject.Instantiate(prefab) as GameObject;
            anim = go.GetComponent<Animator>();
            animWatcher = EffectAnimWatcher.Create(go);

            tr = go.transform;
            // Without a UI camera the parent is null and the effect sits at the scene root. The
            // scale reset comes after parenting so the instance keeps unit local scale.
            tr.parent = trParent;
            tr.localScale = Vector3.one;
            go.SetActive(false);
        }

        public bool activeInHierarchy
        {
            get { return go.activeInHierarchy; }
        }

        public void CleanUp()
        {
            go = null;
            tr = null;
            anim = null;
        }

        public void Play()
        {
            go.SetActive(true);

            Camera cam = CameraEffector.GetUICamera();
            // Converts the mouse position through the UI camera so the effect appears under the
            // pointer.
            tr.position = cam.ScreenToWorldPoint(Input.mousePosition);

			// Rebind resets the Animator so a reused instance starts the clip from its first
			// frame.
			anim.Rebind ();
            anim.Play("efx_touch");
            // The delegate is bound to a boxed copy of this struct, but that copy refers to the
            // same GameObject, so hiding it still frees the pooled entry.
            animWatcher.CheckStart(this.calledAnimationEnded);
            
        }

        void calledAnimationEnded(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
        {
            // Runs both when the clip ends normally and when it is cancelled by disabling, marking
            // the entry free either way.
            go.SetActive(false);
        }
    }

    private TouchEffect[] AniTouchEffect;
	
	public override void Init ()
	{
		this.enabled = false;
	}
    public override void Load()
    {
		//로비 입장하기 이전에는 기능을 막는다
		this.enabled = true;
		
		Object prefab = Global.Resource_Load_Test("Prefab/UI/Common/TouchEffect");
        Transform trParent = null;

        if (UICamera.mainCamera != null)
            trParent = UICamera.mainCamera.transform;

        int iEffectCount = 5;
        AniTouchEffect = new TouchEffect[iEffectCount];
        for (int i = 0; i < iEffectCount; i++)
        {
            AniTouchEffect[i] = new TouchEffect(prefab, trParent);
        }
    }

    public override void UnLoad()
    {
        if (AniTouchEffect != null)
        {
            int iCount = AniTouchEffect.Length;
            for (int i = 0; i < iCount; i++)
            {
                // Called through the array element so the stored struct itself is cleared, not a
                // copy.
                AniTouchEffect[i].CleanUp();
            }
            AniTouchEffect = null;
        }

        base.UnLoad();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
            OnTouchEffect();
    }

    void OnTouchEffect()
    {
        if (AniTouchEffect != null)
        {
            int iCount = AniTouchEffect.Length;
            for (int i = 0; i < iCount; i++)
            {
                if (AniTouchEffect[i].activeInHierarchy == false)
                {
                    AniTouchEffect[i].Play();
                    break;
                }
            }
        }
    }
}
