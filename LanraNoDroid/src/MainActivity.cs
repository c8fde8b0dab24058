/*
 * Android entry activity: it starts Xamarin.Forms, prepares the app's notification channel and
 * then loads the shared PrineNex.App.
 */
using Android.App;
using Android.OS;

namespace LanraNo.Droid
{
    [Activity(Label = "LanraNo", MainLauncher = true)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            // Both steps run before LoadApplication, so the shared app finds the manager set and
            // the CHANNELID channel already made before it posts anything.
            NotificationModule.notifManager = (NotificationManager)GetSystemService(NotificationService);
            NotificationModule.notifManager.CreateNotificationChannel(new NotificationChannel(NotificationModule.CHANNELID, "LanraNo", NotificationImportance.Default));
            LoadApplication(new PrineNex.App());
        }
    }
}
