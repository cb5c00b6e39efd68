using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Sign up with an email and a password; what the server answers is up to the listener of OnSignUp.
/// </summary>
public class SignUpDialogView : MonoBehaviour {

    public event Action OnClose;
    public event Action<string, string> OnSignUp;

    Button btnClose;
    Button btnSignUp;
    Text txtMessage;
    InputField inputEmail;
    InputField inputPassword;

    void Awake()
    {
        btnClose = transform.Find("Close Button").GetComponent<Button>();
        btnClose.onClick.AddListener(Close);
        btnSignUp = transform.Find("SignUp Button").GetComponent<Button>();
        btnSignUp.onClick.AddListener(signUp);
        txtMessage = transform.Find("Message Text").GetComponent<Text>();
        inputEmail = transform.Find("Email InputField").GetComponent<InputField>();
        inputPassword = transform.Find("Password InputField").GetComponent<InputField>();
        // Nothing closes this dialog when the menu starts, so it starts closed itself.
        gameObject.SetActive(false);
    }

    public void Open(string message)
    {
        gameObject.SetActive(true);
        txtMessage.text = message;
    }

    public void Close()
    {
        gameObject.SetActive(false);
        if (OnClose != null) OnClose();
    }

    void signUp()
    {
        gameObject.SetActive(false);
        if (OnSignUp != null) OnSignUp(inputEmail.text, inputPassword.text);
    }
}
