using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineNex.View
{
    /// <summary>The signed-in app: Home, Messages and Profile tabs; the login page as a route.</summary>
    [Serializable]
    public class AppShell : Shell
    {
        public AppShell()
        {
            this.LoadFromXaml(typeof(AppShell));
            Routing.RegisterRoute("loginPage", typeof(LoginView));
        }
    }
}
