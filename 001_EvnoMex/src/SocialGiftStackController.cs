/*
 * Runs a stack of gift cards: front shows the current gift, back preloads the next one, and
 * swapAnimator swaps them, with an invite card after the last gift. SetWorldDrop must come after
 * Init and before OnShow, because it fills the worldGifts and idx that UpdateStack and
 * LoadNextGift read. idx counts down to 0, and each finished swap decrements it, refreshes the
 * layers and preloads the following gift into back.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


using PBGame;

public class SocialGiftStackController : WindowController
{
	public SocialGiftController front;
	public SocialGiftController back;
	public SocialGiftInviteController invite;
	public GameObject backContainer;
	public GameObject farBackContainer;
	public GameObject persistantBack;
	public GameObject frontToBack;
	public Animator swapAnimator;
	
	private PBWorldDrop nextGift;
	private List<PBWorldDrop> worldGifts;
	private WorldDropsManager worldDropManager;
	/// <summary>
	/// Index in worldGifts of the gift on the front card; the gifts at lower indexes are still to
	/// come.
	/// </summary>
	private int idx;
	private bool close;
	

    private bool onInviteCard = false;

    private UIAudioSource uiAudioSource;
	private void Awake()
	{
	    uiAudioSource = gameObject.AddComponent<UIAudioSource>();
	}
	
	private void Start ()
	{
	
	}
	
	public override void OnShow ()
	{
		UpdateStack();
		LoadNextGift();
		
		front.Show();
	}
	
	public void Init(WorldDropsManager worldDropManager, ISocialGiftManager socialGiftManager)
	{
		this.worldDropManager = worldDropManager;
		front.SetSocialGiftManager(socialGiftManager);
		back.SetSocialGiftManager(socialGiftManager);
		
        front.SetSocialGiftStackController(this);
        back.SetSocialGiftStackController(this);

		front.OnNextClicked += OnNextClicked;
		back.OnNextClicked += OnNextClicked;
		front.OnAcceptedAll += OnAcceptedAll;
		back.OnAcceptedAll += OnAcceptedAll;
	}
	
	public void SetWorldDrop(PBWorldDrop gift)
	{
		close = false;
        onInviteCard = false;
		front.Init(gift);
		front.UpdateInfo();
		worldGifts = worldDropManager.GetDropsByType(WorldDrop.DropType.SocialGift);
		// Moving the chosen gift to the end makes it the first one shown. For drops [A, B, C] with
		// A chosen, the list becomes [B, C, A], idx is 2, and C then B follow.
		worldGifts.Remove(gift);
		worldGifts.Add(gift);
		idx = worldGifts.Count - 1;
	}
	
	public override void Close ()
	{
		front.OnClose();
		back.OnClose();
		
		invite.gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
		
		backContainer.transform.localScale = new Vector3(1, 1, 1);
		frontToBack.transform.localScale = new Vector3(0, 0, 0);
		
		persistantBack.transform.localScale = new Vector3(1, 1, 1);
		farBackContainer.transform.localScale = new Vector3(1, 1, 1);
		
		
		swapAnimator.CrossFade("Idle", 0f);
		swapAnimator.Update(0.1f);
		
		// The window itself is closed in LateUpdate, not here.
		close = true;
	}
	
	private void LateUpdate()
	{
		if(close)
		{
			base.Close();
		}
	}
	
	public override void OnClose ()
	{
        
	}

	public void OnNextButtonClicked()
	{
        front.NextButtonClicked();
	}

	private void OnNextClicked()
	{
        // While gifts remain, the Next swap plays. On the last gift the invite card is revealed
        // once, and later clicks do nothing.
        if(idx > 0)
        {
		    swapAnimator.SetTrigger("Next");
			uiAudioSource.Play("Next_Gift_SFX");
        }
        else if(onInviteCard == false)
        {
            onInviteCard = true;
            invite.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            swapAnimator.SetTrigger("Last");
			uiAudioSource.Play("Next_Gift_SFX");
        }
	}

	private void OnAcceptedAll()
	{
		// Accept-all takes every gift at once, so the stack collapses to a single card and the
		// next click goes to the invite card.
		idx = 0;
		UpdateStack();
	}
	
	private void UpdateStack ()
	{
		if(idx > 0)
		{
            invite.gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
			backContainer.transform.localScale = new Vector3(1, 1, 1);
			frontToBack.transform.localScale = new Vector3(1, 1, 1);
			
			persistantBack.transform.localScale = new Vector3(1, 1, 1);
			farBackContainer.transform.localScale = new Vector3(1, 1, 1);
		}
		else
		{
            invite.gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
			backContainer.transform.localScale = new Vector3(1, 1, 1);			
			// At idx 0 no gift remains behind the front card, so the far back, persistent back and
			// front-to-back layers are hidden.
			farBackContainer.transform.localScale = new Vector3(0, 0, 0);
			persistantBack.transform.localScale = new Vector3(0, 0, 0);
			frontToBack.transform.localScale = new Vector3(0, 0, 0);
		}
	}
	
	private void LoadNextGift ()
	{
        if(idx > 0)
        {
		    nextGift = worldGifts[idx - 1];
		    back.Init(nextGift);
		    back.UpdateInfo();
        }
	}

	private void OnSwapAnimFinished()
	{
		StartCoroutine(UpdateNext());
	}

	private IEnumerator UpdateNext()
	{
		idx--;
		if(idx >= 0)
		{
			UpdateStack ();
			
			// The back card is preloaded a quarter second after the layers update.
			yield return new WaitForSeconds(0.25f);
			
			LoadNextGift();
		}
		yield return null;
	}

	private void OnSwapCards()
	{
        // Copies the gift preloaded into the back card onto the front card.
        front.Init(nextGift);
		front.UpdateInfo();
	}

	private void OnDismissAnimFinished()
	{
		base.Close ();
	}

	
}
