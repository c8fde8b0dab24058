/*
 * Copies the signed-in user's fields, the auth response's tokens and a signed-in flag into
 * Xamarin.Essentials Preferences as string entries, and builds fresh objects from them again. Each
 * setter has a matching getter that uses the same key strings. Nothing ties the three groups
 * together: the tokens can be saved before any user is, and clearAction wipes all of them at once.
 */
using System;
using FirestoreLib;
using Xamarin.Essentials;
using static PrineNex.Model.UserModule;

namespace PrineNex.Storage
{
    /// <summary>
    /// What the app keeps on the device between runs: the signed-in user, the session's tokens
    /// and whether someone is signed in. Kept in Preferences, so every instance sees the same.
    /// </summary>
    [Serializable]
    public class LocalStorage
    {
        /// <summary>
        /// Always returns a new User and never null. A key that was never saved reads as null, so
        /// callers must test fields such as uid rather than the object itself.
        /// </summary>
        internal User getCurrentUserAction()
        {
            return new User
            {
                username = Preferences.Get("user.username", null),
                firstName = Preferences.Get("user.firstName", null),
                lastName = Preferences.Get("user.lastName", null),
                uid = Preferences.Get("user.uid", null),
                id = Preferences.Get("user.id", null),
                school_id = Preferences.Get("user.school_id", null),
                m_cat = Preferences.Get("user.cat", null),
            };
        }

        /// <summary>
        /// The argument must not be null. Its keys must match the ones getCurrentUserAction reads;
        /// the category is stored under "user.cat".
        /// </summary>
        internal void saveUserAction(User user)
        {
            Preferences.Set("user.username", user.username);
            Preferences.Set("user.firstName", user.firstName);
            Preferences.Set("user.lastName", user.lastName);
            Preferences.Set("user.uid", user.uid);
            Preferences.Set("user.id", user.id);
            Preferences.Set("user.school_id", user.school_id);
            Preferences.Set("user.cat", user.m_cat);
        }

        /// <summary>
        /// Overwrites all four token entries together, so an older session's values do not survive
        /// next to a newer one's.
        /// </summary>
        internal void setTokenAction(FireAuthModel.AuthResponse auth)
        {
            Preferences.Set("auth.idToken", auth.idToken);
            Preferences.Set("auth.refreshToken", auth.refreshToken);
            Preferences.Set("auth.localId", auth.localId);
            Preferences.Set("auth.email", auth.email);
        }

        /// <summary>
        /// As with the user, a missing entry comes back as null inside a non-null AuthResponse.
        /// </summary>
        internal FireAuthModel.AuthResponse getTokenAction()
        {
            return new FireAuthModel.AuthResponse
            {
                idToken = Preferences.Get("auth.idToken", null),
                refreshToken = Preferences.Get("auth.refreshToken", null),
                localId = Preferences.Get("auth.localId", null),
                email = Preferences.Get("auth.email", null),
            };
        }

        internal void setIsSignedInAction()
        {
            Preferences.Set("signedIn", "true");
        }

        /// <summary>
        /// The flag is a string. Anything other than exactly "true", including an absent entry,
        /// reads as false.
        /// </summary>
        internal bool isSignedInAction()
        {
            return Preferences.Get("signedIn", "false") == "true";
        }

        /// <summary>Forgets the user, the tokens and the signed-in flag.</summary>
        internal void clearAction()
        {
            // Preferences.Clear with no shared name empties the whole default preferences store,
            // not only the keys written above.
            Preferences.Clear();
        }
    }
}
