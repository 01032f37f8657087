/*
 * Shows a single button that asks the Facebook mobile SDK to refresh the current access token,
 * passing the outcome to the shared result handler.
 */
namespace Facebook.Unity.Example
{
    using Facebook.Unity;
    using UnityEngine;

    internal class AccessTokenMenu : MenuBase
    {
        protected override void GetGui()
        {
            if (this.Button("Refresh Access Token"))
            {
                FB.Mobile.RefreshCurrentAccessToken(this.HandleResult);
            }
        }
    }
}
