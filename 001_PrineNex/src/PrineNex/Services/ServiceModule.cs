using System;

using PrineNex.Model;

namespace PrineNex.Services
{
    public static class ServiceModule
    {
        /// <summary>
        /// Every read returns the one instance held in SharedState, so all callers share the same
        /// services.
        /// </summary>
        public static Service sharedInstance
        {
            get { return SharedState.ServiceHolder.SharedService; }
        }

        [Serializable]
        public class Service
        {
            /// <summary>
            /// Each service is created once per Service instance, when the instance is constructed.
            /// </summary>
            public PathService pathService { get; set; } = new PathService();
            public DarkSkyService darkSkyService { get; set; } = new DarkSkyService();
            public FeedService feedService { get; set; } = new FeedService();
            public MessageService messageService { get; set; } = new MessageService();
            public StudentService studentService { get; set; } = new StudentService();
            public ProfileService profileService { get; set; } = new ProfileService();
            public AuthService authService { get; set; } = new AuthService();

            /// <summary>
            /// Returns whatever appService currently holds, which may not be loaded yet.
            /// </summary>
            public SchoolInfoModule.SchoolInfoModel getSchoolInfo()
            {
                var appService = studentService.appService;
                return appService.schoolInfo;
            }
        }
    }
}
