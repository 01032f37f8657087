/*
 * Draws Facebook app link buttons and routes each SDK reply to the menu's shared result handler.
 */
namespace Facebook.Unity.Example
{
    using Facebook.Unity;
    using UnityEngine;

    internal class AppLinks : MenuBase
    {
        protected override void GetGui()
        {
            if (this.Button("Get App Link"))
            {
                FB.GetAppLink(this.HandleResult);
            }

            // The deferred app link button is drawn only on mobile builds.
            if (Constants.IsMobile)
            {
                if (this.Button("Fetch Deferred App Link"))
                {
                    FB.Mobile.FetchDeferredAppLinkData(this.HandleResult);
                }
            }
        }
    }
}
