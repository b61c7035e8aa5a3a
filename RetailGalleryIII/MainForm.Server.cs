/*
 * Connects the main form to the image server. At start, a saved login is restored. The menu
 * handlers check sign-in before opening dialogs or fetching, and fetchImages pulls changed images
 * into the local store. A fetch asks for public images first and custom images second, each from
 * the last date stored for the user. It then saves the newest modification date seen, so the next
 * fetch asks only for later changes. Server failures become message text through serverErrorText
 * and go to Utility.HandleError with the current credentials.
 */
using System;
using System.Globalization;
using System.ServiceModel;
using System.Windows.Forms;
using CenterMessageBox;
using RetailGalleryIII.Classes;
using RetailGalleryIII.PeldevelImageServer;

namespace RetailGalleryIII
{
    /// <summary>
    /// MainForm's image server menu: sign in, fetch images, custom image order, password recovery.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// A login saved with "save password" is read back at start, as if signed in.
        /// </summary>
        private void readSavedLogin()
        {
            ConfigQuery configQuery = new ConfigQuery();
            // A login is restored only when the save-password option is on and a user name is
            // stored. A missing stored password becomes an empty string, so Password is never null
            // after this.
            if (configQuery.getSavePassword() && configQuery.getUserName() != null)
            {
                SignIn.UserName = UserName = configQuery.getUserName();
                SignIn.Password = Password = configQuery.getPassword() ?? "";
                IsLoggedIn = true;
            }
        }

        /// <summary>
        /// The text HandleError expects of a server that can't be reached; other messages as they are.
        /// </summary>
        internal static string serverErrorText(Exception e, ClientBase<ApplicationSync_AJAX> client)
        {
            // Only an unreachable endpoint gets a message naming the endpoint's address; any other
            // exception passes its own message through.
            if (e is EndpointNotFoundException)
                return "Could not connect to " + client.Endpoint.Address.Uri;
            return e.Message;
        }

        private void tsmiSignIn_Click(object sender, EventArgs e)
        {
            SignIn signIn = new SignIn();
            signIn.ShowDialog(this);
        }

        private bool checkSignedIn()
        {
            // Shows the prompt and returns false when not signed in, so callers run their action
            // only on true.
            if (!IsLoggedIn)
            {
                MessageBoxEx.Show(this, "Please sign in first.", "Sign In");
            }
            return IsLoggedIn;
        }

        private void tsmiFetchImages_Click(object sender, EventArgs e)
        {
            if (checkSignedIn())
            {
                fetchImages();
            }
        }

        private void tsmiCustomImageOrder_Click(object sender, EventArgs e)
        {
            if (checkSignedIn())
            {
                CustomImageDetails customImageDetails = new CustomImageDetails();
                customImageDetails.ShowDialog(this);
            }
        }

        private void tsmiPasswordRecovery_Click(object sender, EventArgs e)
        {
            Utility.RecoverPassword();
        }

        /// <summary>
        /// Asks the server for the public and the custom images changed since the last fetch,
        /// stores each and the new fetch dates, then shows the library again.
        /// </summary>
        private void fetchImages()
        {
            string client = "RetailGalleryIII " + Application.ProductVersion;
            int count = 0;
            try
            {
                // A faulted WCF channel cannot be used again, so a new client is built from the
                // named endpoint configuration before any call.
                if (_peldevelImageServer.State == CommunicationState.Faulted)
                    _peldevelImageServer = new ApplicationSync_AJAXClient("BasicHttpBinding_ApplicationSync_AJAX");
                PublicImages publicImages = new PublicImages();
                DateTime lastDate = publicImages.GetPublicImagesDate(UserName);
                // The stored date is sent in the sortable "s" format with the invariant culture,
                // so the text does not depend on the user's regional settings.
                PeldevelImageServer.ImageList images = _peldevelImageServer.G3_GetImagesByDateByUser(UserName, Password,
                    lastDate.ToString("s", CultureInfo.InvariantCulture), client);
                foreach (ImageInfo_G3 image in images)
                {
                    publicImages.UpsertPublicImage(image);
                    // lastDate ends as the newest DateLastModified among the returned images, or
                    // the stored date if none is newer; an empty list leaves it unchanged.
                    if (image.DateLastModified > lastDate)
                        lastDate = image.DateLastModified;
                    count++;
                }
                // Saved before the custom part starts, so a failure there keeps the public
                // progress and the next fetch does not ask for these images again.
                publicImages.UpdatePublicImagesDate(UserName, lastDate);

                CustomImages customImages = new CustomImages();
                lastDate = customImages.GetCustomImagesDate(UserName);
                CustomImageList userImages = _peldevelImageServer.G3_GetCustomImagesByDateByUser(UserName, Password,
                    lastDate.ToString("s", CultureInfo.InvariantCulture), client);
                foreach (CustomImage image in userImages)
                {
                    // Each custom image's ImageInfo is also stored among the public images, and
                    // count adds both lists together.
                    publicImages.UpsertPublicImage(image.ImageInfo);
                    customImages.UpsertCustomImage(image, image.ImageInfo.DateLastModified);
                    if (image.ImageInfo.DateLastModified > lastDate)
                        lastDate = image.ImageInfo.DateLastModified;
                    count++;
                }
                customImages.UpdateCustomImagesDate(UserName, lastDate);
            }
            catch (Exception ex)
            {
                // On any failure the method returns before reloading the library, so the grid
                // refresh and the count message are skipped.
                Utility.HandleError(UserName, Password, serverErrorText(ex, _peldevelImageServer));
                return;
            }

            loadLibrary(0);
            MessageBoxEx.Show(this, count + " new or changed images fetched.", "Fetch Images");
        }
    }
}
