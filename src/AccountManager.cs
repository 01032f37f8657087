/*
 * Signs players in through one of four authentication providers and remembers which provider last
 * succeeded. Awake builds the Google, Facebook, guest and Game Center auth objects. Authenticate
 * stores the auto-login flag and the caller's callback in fields. OnSignInResult then maps the
 * provider back to a user type, saves it when an auto-login attempt succeeded, and hands the
 * result to the stored callback once. AutoLogin reads the saved type from encrypted prefs to
 * decide whether to start a sign-in at all.
 */
using UnityEngine;
using System;
using System.Text;

using BrivaFen;
using ML.Auth;

public class AccountManager : MonoSingleton<AccountManager> {    
    private const string LAST_LOGIN_ACCOUNT = "LastLoginAccount";

    public delegate void CallAccountResult(bool result, Def.DEF_USER_TYPE usertype, AuthBase authbase);

    AuthBase _Auth_Google;
    AuthBase _Auth_Facebook;
    AuthBase _Auth_Guest;
    AuthBase _Auth_GameCenter;

    bool _AutoLogin;
    Action<bool, Def.DEF_USER_TYPE, AuthBase> _ResultCacllBack;

	protected override void Awake ()
    {
        // Base setup runs first, then each provider is initialised once and kept in its field for
        // the lifetime of the singleton.
        base.Awake();

        _Auth_Google = AuthManager.Init(new AuthGooglePlus());
        _Auth_Facebook = AuthManager.Init(new AuthFacebook());
        _Auth_Guest = AuthManager.Init(new AuthGuest());
        _Auth_GameCenter = AuthManager.Init(new AuthGameCenter());
	}
    /// <summary>
    /// just call last account
    /// </summary>
    /// <param name="autologinCallBack"></param>
    public void AutoLogin(Action<bool> autologinCallBack, Action<bool, Def.DEF_USER_TYPE, AuthBase> resultcallback)
    {
        // 마지막 접속 계정이 있는지 확인.
        bool autologin = ExistLastLoginAccount();

        // When a type was saved, the sign-in result goes to resultcallback and autologinCallBack
        // is not called; otherwise autologinCallBack gets false and no sign-in starts.
        if (autologin)
        {
            Authenticate(GetLastLoginType(), resultcallback);
        }
        else
        {
            autologinCallBack(autologin);
        }        
    }

    public void Authenticate(Def.DEF_USER_TYPE accounttype, Action<bool, Def.DEF_USER_TYPE, AuthBase> resultcallback)
    {
        // This overload always passes true, so a successful sign-in through it overwrites the
        // saved last-login type.
        Authenticate(accounttype, true, resultcallback);
    }

    public void Authenticate(Def.DEF_USER_TYPE accounttype, bool bAutoLogin, Action<bool, Def.DEF_USER_TYPE, AuthBase> resultcallback)
    {
        _AutoLogin = bAutoLogin;
        // Only one pending callback is kept; a second Authenticate before the first result arrives
        // replaces it and its auto-login flag.
        _ResultCacllBack = resultcallback;

        AuthBase authbase = GetAuthByType(accounttype);
        AuthManager.Authenticate(authbase, OnSignInResult);
    }

    public void UnAuthenticate(AuthBase authobj, AuthBase.callAuthResult resultcallback)
    {
        AuthManager.UnAuthenticate(authobj, resultcallback);
    }

    public void UnAuthenticate(Def.DEF_USER_TYPE usertype, AuthBase.callAuthResult resultcallback)
    {
        UnAuthenticate(GetAuthByType(usertype), resultcallback);
    }

    AuthBase GetAuthByType(Def.DEF_USER_TYPE type)
    {
        switch (type)
        {
            // NONE and MEMBER have no provider of their own and fall through to the guest
            // provider, as do unlisted values.
            case (Def.DEF_USER_TYPE.DEF_USER_TYPE_NONE): break;
            case (Def.DEF_USER_TYPE.DEF_USER_TYPE_MEMBER): break;
            case (Def.DEF_USER_TYPE.DEF_USER_TYPE_GUEST): return _Auth_Guest;
            case (Def.DEF_USER_TYPE.DEF_USER_TYPE_FACEBOOK):return _Auth_Facebook;
            case(Def.DEF_USER_TYPE.DEF_USER_TYPE_GOOGLEPLUS):return _Auth_Google;
            case (Def.DEF_USER_TYPE.DEF_USER_TYPE_GAMECENTER): return _Auth_GameCenter;
        }

        return _Auth_Guest;
    }

    Def.DEF_USER_TYPE GetTypeByAuth(AuthBase authbase)
    {
        if (authbase is AuthFacebook)            
            return Def.DEF_USER_TYPE.DEF_USER_TYPE_FACEBOOK;

        if (authbase is AuthGooglePlus)            
            return Def.DEF_USER_TYPE.DEF_USER_TYPE_GOOGLEPLUS;

        if (authbase is AuthGuest)            
            return Def.DEF_USER_TYPE.DEF_USER_TYPE_GUEST;

        if (authbase is AuthGameCenter)
            return Def.DEF_USER_TYPE.DEF_USER_TYPE_GAMECENTER;

        // Any other object, including null, maps to NONE.
        return Def.DEF_USER_TYPE.DEF_USER_TYPE_NONE;
    }

    string Serialize<T>( T obj )
    {
        string json = JsonUtility.ToJson( obj );

        // Round trip: JsonUtility JSON, then UTF-8 bytes, then Base64; Deserialize reverses the
        // same steps in the opposite order.
        return Convert.ToBase64String( Encoding.UTF8.GetBytes( json ) ); 
    }

    T Deserialize<T>( string str )    
    {
        string json = Encoding.UTF8.GetString( Convert.FromBase64String( str ) );
        return JsonUtility.FromJson<T>( json );
    }

    /// <summary>
    /// 갔다온 계정이 있는지.
    /// </summary>
    /// <returns></returns>
    bool ExistLastLoginAccount()
    {        
        // The read default is -1 when nothing was saved, and DeleteLastLoginAccount writes -1, so
        // both read as no account; a stored 0 also counts as none.
        return LoadLastLoginAccount() > 0;
    }

    /// <summary>
    /// with ExistLastLoginAccount
    /// </summary>
    /// <returns></returns>
    Def.DEF_USER_TYPE GetLastLoginType()
    {
        // Call only after ExistLastLoginAccount returned true; the stored int is converted back to
        // the enum value it was saved from.
        return (Def.DEF_USER_TYPE)((byte)System.Enum.ToObject(typeof(Def.DEF_USER_TYPE), LoadLastLoginAccount()));
    }

    /// <summary>
    /// 마지막.
    /// </summary>
    /// <param name="userType"></param>
    public void SaveLastLoginAccount(Def.DEF_USER_TYPE userType)
    {
        ObvaTro.EncryptPrefs.SetInt(LAST_LOGIN_ACCOUNT, (int)userType);
		// Save follows the write so the stored type is persisted immediately.
		ObvaTro.EncryptPrefs.Save( );

    }

    int LoadLastLoginAccount()
    {
		return ObvaTro.EncryptPrefs.GetInt(LAST_LOGIN_ACCOUNT, -1);
    }

    /// <summary>
    /// 로그인했던 기록 삭제.
    /// </summary>
    public void DeleteLastLoginAccount()
    {
		ObvaTro.EncryptPrefs.SetInt(LAST_LOGIN_ACCOUNT, -1);		   
		ObvaTro.EncryptPrefs.Save( );



    }

    public void ChangeAccount(Def.DEF_USER_TYPE usertype, AuthBase authbase)
    {
        Info_User.ChangeAuthInfo account = new Info_User.ChangeAuthInfo(usertype, authbase);
        MonoSingleton<Info_Manager>.instance.User._ChangeAuthInfo = account;        
        // The new auth info is placed on the user info before the change-account connect request
        // is sent.
        Singleton<NetManager_AS>.instance.Send_Req_AS_Login_Connect(EAS_CONNECT_TYPE.ECONNECT_CHANGE_ACCOUNT);        
    }

    #region
    public void OnSignInResult(AuthBase authbase, bool result)
    {
        // user sign in result        
        Def.DEF_USER_TYPE currentType = GetTypeByAuth(authbase);
        if (_AutoLogin && result == true)
        {
            // Failed attempts and non-auto sign-ins leave the saved type unchanged.
            SaveLastLoginAccount(currentType);
        }

        Action<bool, Def.DEF_USER_TYPE, AuthBase> callback = _ResultCacllBack;
        // Cleared before the call, so a further result does not reach the same callback again.
        _ResultCacllBack = null;

        if(callback != null)
            callback(result, currentType, authbase);

        Debug.LogFormat("[AccountManager::Sign-In Result] Result:'{0}', UserType:'{1}'", result, currentType.ToString());
    }
    #endregion
}
