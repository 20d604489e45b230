/*
 * Drives the profile setup window where the player picks a display name and an avatar. OnShow
 * fills a snapping horizontal scroll view with the stock avatars, plus the Facebook picture when
 * that applies, greys each entry and preselects one. OnSelectionChanged gives the newly selected
 * entry its normal material. An empty name field blinks its placeholder until clicked.
 * OnConfirmButton saves the name and chosen thumbnail, closes the window and opens the
 * invite-friends modal, and OnClose destroys the entries and unsubscribes so the next OnShow
 * starts with an empty list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MinoVo;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Social = MinoVo.Social;

public class SocialSetupProfileController : WindowController
{   
    public HorizontalScrollViewSnap avatarScrollView;
    public InputField userNameInputField;
    public Shader grayscaleShader;

    public Text placeHolderText;

    private bool addFacebookPicture;
    private Material standardMat;
    private Material grayscaleMat;

    /// <summary>
    /// Ends the placeholder blink loop while true. Clicking the field sets it, and finishing an
    /// edit with an empty name clears it.
    /// </summary>
    bool blockCaretAnim = false;

    public override void OnClose() {
        ScrollRect scroll = avatarScrollView.GetComponent<ScrollRect>();
        while(scroll.content.childCount > 0)
        {
            // Destroy is deferred to the end of the frame, so with it childCount would not drop
            // and this loop would not end.
            DestroyImmediate(scroll.content.GetChild(0).gameObject);
        }

        avatarScrollView.OnSelectionChanged -= OnSelectionChanged;
        base.OnClose();
    }

    public override void OnShow()
    {   
        if(Social.localUser != null)
        {
            if(!string.IsNullOrEmpty(Social.localUser.displayName))
            {
                userNameInputField.text = Social.localUser.displayName;
            }
            else
            {
                StartCoroutine(StartCaretAnimation());
            }

            this.avatarScrollView.OnSelectionChanged += OnSelectionChanged;
            // Only a stored picture that is no stock avatar is the Facebook one.
            this.addFacebookPicture = FB.IsLoggedIn && FB.UserId == Social.localUser.facebookId
                && !string.IsNullOrEmpty(Social.localUser.thumbnail) && !Social.User.avatars.Contains(Social.localUser.thumbnail);
            GameObject avatarPrefab = Util.LoadPrefab("Social_Avatar");
            if(this.standardMat == null)
            {
                this.standardMat = avatarPrefab.transform.FindChild("Image").GetComponent<Image>().material;
                // A copy is made so that swapping its shader and halving its alpha leaves the
                // prefab's shared material unchanged, and both materials are kept for later shows.
                this.grayscaleMat = UnityEngine.Object.Instantiate(this.standardMat) as Material;
                this.grayscaleMat.shader = grayscaleShader;
                this.grayscaleMat.color *= new Color(1.0f, 1.0f, 1.0f, 0.5f);
            }

            int selectedIndex = -1;
            int defaultIndex = 0;
            // Adds one entry to the scroll content, tags it with its path, starts its image load
            // and greys it. The entry matching the saved thumbnail records its index for
            // preselection.
            Action<string, int> showAvatar = (string avatarPath, int index) =>
            {
                GameObject obj = UnityEngine.Object.Instantiate(avatarPrefab) as GameObject;
                obj.transform.SetParent(this.avatarScrollView.GetComponent<ScrollRect>().content, false);
                obj.GetComponent<SocialAvatar>().thumbnail = avatarPath;
                obj.GetComponentInChildren<AsyncImage>().Load(avatarPath, false, null);
                obj.FindInChildren("Image").GetComponent<Image>().material = this.grayscaleMat;
                if(avatarPath.Equals(Social.localUser.thumbnail))
                {
                    selectedIndex = index;
                }
            };

            foreach(string avatarPath in Social.User.avatars)
            {
                showAvatar(avatarPath, defaultIndex);
                ++defaultIndex;
                // Places the Facebook picture midway. With six stock avatars it follows the third
                // at index 3, and the later stock entries move up by one. With one stock avatar
                // Count/2 is 0, which defaultIndex never equals after incrementing, so the picture
                // is not added.
                if(this.addFacebookPicture && defaultIndex == Social.User.avatars.Count/2)
                {
                    showAvatar(Social.localUser.thumbnail, defaultIndex);
                    ++defaultIndex;
                }
            }

            if(selectedIndex == -1)
            {
                // When no entry matched the saved thumbnail, the middle entry is chosen, so seven
                // entries give index 3.
                avatarScrollView.selectedItemIndex = this.avatarScrollView.GetComponent<ScrollRect>().content.childCount / 2;
            }
            else
            {
                avatarScrollView.selectedItemIndex = selectedIndex;
            }
        }
    }

    public void OnInputClicked()
    {
        EventSystem.current.SetSelectedGameObject(this.userNameInputField.gameObject, null);
        this.userNameInputField.OnPointerClick(new PointerEventData(EventSystem.current));
        blockCaretAnim = true;
        placeHolderText.gameObject.SetActive(false);
    }

    public void OnInputValueChanged(string value)
    {
        
    }

    public void OnInputEditEnd(string value)
    {        
        if(string.IsNullOrEmpty(this.userNameInputField.text))
        {
            blockCaretAnim = false;
            StartCoroutine(StartCaretAnimation());
        }
    }

    public void OnConfirmButton()
    {
        Social.localUser.displayName = userNameInputField.text;
        Social.localUser.thumbnail = this.avatarScrollView.selectedItem.GetComponent<SocialAvatar>().thumbnail;
        Social.localUser.Save();
        Close();
        DialogModalManager.instance.ShowSocialInviteFriendsModal();
    }

    public void OnSelectionChanged(int prevIndex, GameObject prevObject, int newIndex, GameObject newObject)
    {
        // This null check lets a selection go through when there is no previous entry to grey.
        if(prevObject != null)
        {
            prevObject.transform.FindChild("Image").GetComponent<Image>().material = grayscaleMat;
        }

        newObject.transform.FindChild("Image").GetComponent<Image>().material = this.standardMat;
    }

    private IEnumerator StartCaretAnimation()
    {
        while(!blockCaretAnim)
        {
            this.placeHolderText.gameObject.SetActive(!this.placeHolderText.gameObject.activeSelf);
            yield return new WaitForSeconds(0.25f);
        }
    }
}
