/*
 * Open shows the dialog and hides the editing buttons when it is read-only. It then resets the
 * country to the local setting and requests the profile. gotProfile, subscribed only while the
 * dialog is active, fills in the fields when GameCore reports the profile.
 */
using UnityEngine;
using UnityEngine.UI;
using Solvirex.Dalrarix.Networking;
using System;
using System.Collections;

/// <summary>
/// A player's profile as the server has it. The player's own one can be edited: Save hands the
/// name and status typed, with the country shown, to OnSave, and its Avatar Button takes a picture
/// with the device's camera and hands it, as PNG bytes, to OnUploadAvatar.
/// </summary>
public class ProfileDialogView : MonoBehaviour {

    public event Action<byte[]> OnUploadAvatar;
    public event Action<string, string, CountryCodeAlpha3> OnSave;

    /// <summary>
    /// Requested camera size; the photo takes whatever size the camera actually delivers.
    /// </summary>
    const int AvatarSize = 256;

    Button btnClose;
    Button btnSave;
    Button btnAvatar;
    InputField inputName;
    InputField inputStatus;
    Text txtCountry;
    Text txtChips;
    WebImage imgAvatar;
    /// <summary>
    /// Saved with the name and status. It holds Settings.Country until a profile reply overwrites
    /// it.
    /// </summary>
    CountryCodeAlpha3 country;

    void Awake()
    {
        btnClose = transform.Find("Close Button").GetComponent<Button>();
        btnClose.onClick.AddListener(Close);
        btnSave = transform.Find("Save Button").GetComponent<Button>();
        btnSave.onClick.AddListener(save);
        btnAvatar = transform.Find("Avatar Button").GetComponent<Button>();
        btnAvatar.onClick.AddListener(takeAvatarPhoto);
        inputName = transform.Find("Name InputField").GetComponent<InputField>();
        inputStatus = transform.Find("Status InputField").GetComponent<InputField>();
        txtCountry = transform.Find("Country Text").GetComponent<Text>();
        txtChips = transform.Find("Chips Text").GetComponent<Text>();
        imgAvatar = transform.Find("Avatar Image").GetComponent<WebImage>();
    }

    void OnEnable()
    {
        GameCore.Instance.ProfileOnGetProfileSucceed += gotProfile;
    }

    void OnDisable()
    {
        GameCore.Instance.ProfileOnGetProfileSucceed -= gotProfile;
    }

    public void Open(uint uid, bool readOnly)
    {
        // Activating first runs OnEnable, so gotProfile is subscribed before the request below
        // goes out.
        gameObject.SetActive(true);
        btnSave.gameObject.SetActive(!readOnly);
        btnAvatar.gameObject.SetActive(!readOnly);
        // Resets a country left over from a previous opening, in case no reply arrives.
        country = Settings.Country;
        GameCore.Instance.ProfileGetReq(uid);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    void gotProfile(Proto.Profile info)
    {
        inputName.text = info.Name;
        inputStatus.text = info.Status;
        country = info.Country;
        txtCountry.text = Locale.CountryNames[info.Country];
        txtChips.text = info.Chips.ToString();
        imgAvatar.Load(info.AvatarUrl);
    }

    void takeAvatarPhoto()
    {
        StartCoroutine(_take_avatar_photo());
    }

    IEnumerator _take_avatar_photo()
    {
        // A new camera is started on every press and stopped once one frame is captured.
        WebCamTexture camera = new WebCamTexture(AvatarSize, AvatarSize);
        camera.Play();
        // Waits until the camera delivers a real frame, so the size and pixels read below come
        // from it.
        while (!camera.didUpdateThisFrame)
        {
            yield return null;
        }
        // Uses the size the camera delivered, which can differ from AvatarSize.
        Texture2D photo = new Texture2D(camera.width, camera.height);
        photo.SetPixels(camera.GetPixels());
        photo.Apply();
        camera.Stop();
        if (OnUploadAvatar != null) OnUploadAvatar(photo.EncodeToPNG());
    }

    void save()
    {
        // Closing deactivates the dialog, so OnDisable unsubscribes gotProfile before OnSave runs.
        Close();
        if (OnSave != null) OnSave(inputName.text, inputStatus.text, country);
    }
}
