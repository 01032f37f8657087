/*
 * Scroll cell for one mail row or for the trailing "more" button: Init picks the mode from a mail
 * UID of -1, sets the icon by mail type and fills title, sender and date. Clicking asks the mail
 * panel for the next page in "more" mode, otherwise it opens the stored mail. SetLabelDate is
 * static so the mail content view can format dates the same way.
 */
using UnityEngine;

public class UI_Mail : UIScrollCell
{
    [SerializeField]
    GameObject  _goMoreMail = null;

    [SerializeField]
    GameObject  _goMail = null;

    [SerializeField]
    UISprite    Sprite_MailIcon = null;

    [SerializeField]
    UILabel     Label_Sender = null;
    [SerializeField]
    UILabel     Label_MailName = null;
    [SerializeField]
    UILabel     Label_Date = null;

    bool _isMoreMailButtonState = false;
    /// <summary>
    /// Starts as an empty SMail, so the field is never null before Init.
    /// </summary>
    BrivaFen.SMail   _sMail = new BrivaFen.SMail();

    protected override void OnDestroy()
    {
        _goMoreMail = null;
        _goMail = null;

        Label_Sender = null;
        Label_MailName = null;
        Label_Date = null;
        base.OnDestroy();
    }

    public void Init( BrivaFen.SMail _mailData )
    {
        // _mailData.lMail_UID == -1 일때 스크롤뷰의 마지막 위치에 "더 보기" 버튼이 출력됨
        _isMoreMailButtonState = _mailData.lMail_UID == -1;

        _goMoreMail.SetActive(_isMoreMailButtonState);
        _goMail.SetActive(!_isMoreMailButtonState);

        _sMail = _mailData;
        // Mail type 0 gets the GM sprite, every other type the regular mail sprite.
        Sprite_MailIcon.spriteName = _sMail.byMailType == 0 ? "image_mail_gm" : 
            "image_mail_mail";
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_MailName, _sMail.strTitle);
        SetLabelDate(Label_Date, _sMail.lSec);
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Sender, _sMail.strSenderName);
    }

    public static void SetLabelDate(UILabel uiLabel, long lSec)
    {
        // 1시간 이내 메일 => 1시간전
        long diffHours = TimeManager.GetDiffHoursFromCurrTime(lSec);
        // Under one hour shows a localized text; otherwise the calendar date from Unix seconds, so
        // mail 30 hours old shows its yyyy-MM-dd date.
        if (diffHours < 1)
        {
            uiLabel.text = MonoSingleton<Info_Manager>.instance.String.GetString("Info18");
        }
        else
        {
            System.DateTime dt = TimeManager.UNIXtoDateTime(lSec);
            uiLabel.text = dt.ToString("yyyy-MM-dd");
        }
    }

    void OnClick()
    {
        if (_isMoreMailButtonState)
        {
            MonoSingleton<PanelManager>.instance.Mail.GetNextPageData();
        }
        else
        {
            MonoSingleton<PanelManager>.instance.Mail.OpenMailContent( ref _sMail );
        }
    }
}
