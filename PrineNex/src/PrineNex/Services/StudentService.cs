/*
 * Entry point for loading a parent's kids and their classes, subjects, assessments and reports,
 * and for adding a kid. Each action method only packs its arguments into a step object and wraps
 * it in Delay, so no request is made until the async is started. The node helpers here all start
 * from the shared app service. Results go back through the given Callbacks, never as return
 * values.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PrineNex.Utils;
using SharedState;
using static FirestoreLib.FireLibrary;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static PrineNex.Model.AssessmentModule;
using static PrineNex.Model.KidClassModule;
using static PrineNex.Model.StudentModule;
using static PrineNex.Model.SubjectModule;

namespace PrineNex.Services
{
    /// <summary>
    /// The parent's kids and their school records. Students are kept in the school's
    /// "students" collection; a parent's kids are listed in the parent's kids_col.
    /// </summary>
    [Serializable]
    public class StudentService
    {
        /// <summary>
        /// Shared with the other services; every node built here starts from it.
        /// </summary>
        internal AppServiceModule.AppService appService = AppServiceModule.sharedAppService;
        internal Student currentKid;

        /// <summary>A node from which full references ("projects/…") are read.</summary>
        internal RootNode fireRoot() => appService.getMainNode();

        internal RootNode getStudentNode() => appService.getSchoolNode().Collection("students");

        internal RootNode getLoggedInUserNode() => appService.getLoggedInUserNode();

        internal FSharpAsync<Unit> getKidsColAction(Callbacks callback) =>
            DefaultAsyncBuilder.Delay(new StudentAsyncFlows.KidsColLoadStep { @this = this, callback = callback });

        internal FSharpAsync<Unit> getKidInfoAction(Callbacks callback, ObservableCollection<Student> kids) =>
            DefaultAsyncBuilder.Delay(new StudentAsyncFlows.LoadKidsStep { @this = this, callback = callback, kids = kids });

        internal FSharpAsync<Unit> getKidSubjectAction(Callbacks callback, string classId, Student kid) =>
            DefaultAsyncBuilder.Delay(new StudentAsyncFlows.KidSubjectLoadStep { @this = this, callback = callback, classId = classId, kid = kid });

        internal FSharpAsync<Unit> addKidAction(Student kid, Callbacks callback) =>
            DefaultAsyncBuilder.Delay(new StudentAsyncFlows.StudentDocLoadStep { @this = this, kid = kid, callback = callback });

        internal FSharpAsync<Unit> getKidClassAction(Student kid, Callbacks callback) =>
            DefaultAsyncBuilder.Delay(new StudentAsyncFlows.KidClassLoadStep { @this = this, kid = kid, callback = callback });

        /// <summary>
        /// Unlike the other actions its name has no Action suffix, but it is built the same way and
        /// likewise does nothing until run.
        /// </summary>
        internal FSharpAsync<Unit> getSessionInfo(KidClass kidClass, Subject subject, AssessmentType assessmentType, ObservableCollection<Assessment> assessments, Callbacks callback) =>
            DefaultAsyncBuilder.Delay(new StudentAsyncFlows.AssessmentLoadStep { @this = this, kidClass = kidClass, subject = subject, assessmentType = assessmentType, assessments = assessments, callback = callback });

        /// <summary>param: [Student, KidClass, Subject, AssessmentType, Callbacks].</summary>
        internal FSharpAsync<Unit> getAssessmentAction(object[] param) =>
            DefaultAsyncBuilder.Delay(new StudentAsyncFlows.AssessmentDocsLoadStep { @this = this, param = param });

        /// <summary>paramObj: [Student, Subject, term, KidClass].</summary>
        internal FSharpAsync<Unit> getFinalReportAction(object[] paramObj, Callbacks callback) =>
            DefaultAsyncBuilder.Delay(new StudentAsyncFlows.FinalReportLoadStep { @this = this, paramObj = paramObj, callback = callback });

        /// <summary>
        /// Starts the load on the thread pool and returns at once; the outcome arrives only through
        /// the callback.
        /// </summary>
        public void getKidsCol(Callbacks callback) => FSharpAsync.Start(getKidsColAction(callback), null);

        /// <summary>
        /// param carries its own Callbacks as its last element, so no separate callback is passed.
        /// </summary>
        public void getAssessment(object[] param) => FSharpAsync.Start(getAssessmentAction(param), null);
    }
}
