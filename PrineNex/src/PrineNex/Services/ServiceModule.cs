/*
 * Gives the app one process-wide set of service objects and wraps their async actions as
 * fire-and-forget calls. sharedInstance returns the single Service held in
 * SharedState.ServiceHolder, so every caller shares the same service instances and any state they
 * keep. Each wrapper builds its service's F# async workflow and starts it on the thread pool with
 * no cancellation token. Results come back only through the Utils.Callbacks passed in, never as a
 * return value.
 */
using System;

using PrineNex.Model;

namespace PrineNex.Services
{
    public static class ServiceModule
    {
        /// <summary>
        /// The getter reads a static readonly field, so it returns the same object on every call.
        /// </summary>
        public static Service sharedInstance
        {
            get { return SharedState.ServiceHolder.SharedService; }
        }

        [Serializable]
        public class Service
        {
            /// <summary>
            /// These initializers run once per Service. Because the setters are public, replacing
            /// one here changes it for every holder of the shared instance.
            /// </summary>
            public PathService pathService { get; set; } = new PathService();
            public DarkSkyService darkSkyService { get; set; } = new DarkSkyService();
            public FeedService feedService { get; set; } = new FeedService();
            public MessageService messageService { get; set; } = new MessageService();
            public StudentService studentService { get; set; } = new StudentService();
            public ProfileService profileService { get; set; } = new ProfileService();
            public AuthService authService { get; set; } = new AuthService();

            public SchoolInfoModule.SchoolInfoModel getSchoolInfo()
            {
                // This reads the school info the student service's app service already holds and
                // starts no load of its own.
                return studentService.appService.schoolInfo;
            }

            /// <summary>Each of these starts its service's load; the result comes on the callback.</summary>
            public void getKidClass(StudentModule.Student kid, Utils.Callbacks callback) => Microsoft.FSharp.Control.FSharpAsync.Start(studentService.getKidClassAction(kid, callback), null);

            public void addKid(StudentModule.Student kid, Utils.Callbacks callback) => Microsoft.FSharp.Control.FSharpAsync.Start(studentService.addKidAction(kid, callback), null);

            /// <summary>
            /// Unlike its neighbours, this one takes the callback first and the kid last.
            /// </summary>
            public void getStudentSubjects(Utils.Callbacks callback, string classId, StudentModule.Student kid) => Microsoft.FSharp.Control.FSharpAsync.Start(studentService.getKidSubjectAction(callback, classId, kid), null);

            public void getFinalReport(object[] paramObj, Utils.Callbacks callback) => Microsoft.FSharp.Control.FSharpAsync.Start(studentService.getFinalReportAction(paramObj, callback), null);

            public void updateProfile(UserDetailsModule.UserDetails user, Utils.Callbacks callback) => Microsoft.FSharp.Control.FSharpAsync.Start(profileService.updateUserProfile(user, callback), null);

            public void uploadImg(object[] logoObj, Utils.Callbacks callback) => Microsoft.FSharp.Control.FSharpAsync.Start(profileService.uploadImgLogo(logoObj, callback), null);
        }
    }
}
