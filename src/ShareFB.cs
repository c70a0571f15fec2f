/*
 * A click opens a Facebook feed share in native dialog mode. The share carries a name, caption,
 * picture and a description that embeds the current score. The callback reports the share
 * achievement unless the user cancelled.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Facebook.Unity;

public class ShareFB : MonoBehaviour {
    public void OnClick()
    {
        FeedStory();
    } 

    void FeedStory()
    {
        FB.Mobile.ShareDialogMode = ShareDialogMode.NATIVE;
        System.Uri link = new System.Uri("http://puzzleworks.example/Games/climber-square");

        // Empty toId and mediaSource are passed alongside the link and picture.
        FB.FeedShare(
                toId: "",
                link: link,
                linkName: "Climber Square",
                linkCaption: "I challenge you, Climber Square is so fun !",
                linkDescription: "I did " + ScoreInGame.Score + " ! Can you beat me ?!\nDownload now on \nAndroid : https://play.google.com/store/apps/details?id=com.puzzleworks.jumping.square \nIos : https://itunes.apple.com/us/app/climber-square/idAPP_STORE_ID",
                picture: new System.Uri("http://puzzleworks.example/Images/Games/climber-square/climber-square-logo.png"),
                mediaSource: "",
                callback: OnFeedBack);
    }

    void OnFeedBack(IShareResult result)
    {
        // Every result that is not cancelled reaches SuccessGestion.ShareFBSuccess, and its Error
        // is logged.
        if(result.Cancelled)
        {
            Debug.Log("UserCanceled to feed story");
        }
        else
        {
            SuccessGestion.ShareFBSuccess();
            Debug.Log(result.Error);
        }
    }
}
