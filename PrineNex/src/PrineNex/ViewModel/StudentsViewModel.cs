/*
 * Holds the students screen's state (the kid list, the current kid, that kid's classes and session
 * assessments) and passes requests between a view and the shared service. Each request method
 * gives the service one of this class's inward Callbacks, and the constructor ties each of those
 * to a handler. A handler reads an object array whose first item is a ResultType and, on success,
 * usually a collection in the second item. It stores the result, then triggers the matching
 * view-facing Callbacks so the view can refresh. currentStudent is read by every request except
 * kid loading and adding, so kids should be loaded before the other requests.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PrineNex.Model;
using PrineNex.Services;
using PrineNex.Utils;
using KidClass = PrineNex.Model.KidClassModule.KidClass;
using Unit = Microsoft.FSharp.Core.Unit;
using SessionAssessment = PrineNex.Model.SessionAssessmentModule.SessionAssessment;
using Student = PrineNex.Model.StudentModule.Student;
using SchoolInfoModel = PrineNex.Model.SchoolInfoModule.SchoolInfoModel;
using Subject = PrineNex.Model.SubjectModule.Subject;
using Service = PrineNex.Services.ServiceModule.Service;

namespace PrineNex.ViewModel
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class StudentsViewModelModule
    {
        [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
        public class StudentsViewModel
        {
            /// <summary>
            /// Taken from ServiceModule.sharedInstance, so each view model built here talks to the
            /// same service object.
            /// </summary>
            internal Service service;

            internal ObservableCollection<Student> studCol;

            internal Student currentStudent;

            internal ObservableCollection<KidClass> kidClassCol;

            internal ObservableCollection<SessionAssessment> sessionAssessment;

            /// <summary>
            /// The view_ callbacks face outward: the view subscribes through the public properties
            /// below, and this class only triggers them.
            /// </summary>
            internal Callbacks view_callback;

            internal Callbacks view_subjectCallback;

            internal Callbacks view_spinnerCallback;

            internal Callbacks view_addKidCallback;

            internal Callbacks view_kidClassCallback;

            internal Callbacks view_assessmentCallback;

            internal Callbacks view_reportCallback;


            /// <summary>
            /// The inward callbacks below are handed to the service, which triggers them with its
            /// results.
            /// </summary>
            internal Callbacks kidsCallback;

            internal Callbacks subjectsCallback;

            internal Callbacks addKidCallback;

            internal Callbacks kidClassCallback;

            internal Callbacks assessmentCallback;

            internal Callbacks reportCallback;

            public StudentsViewModel()
            {
                service = ServiceModule.sharedInstance;
                studCol = new ObservableCollection<Student>();
                kidClassCol = new ObservableCollection<KidClass>();
                sessionAssessment = new ObservableCollection<SessionAssessment>();
                view_callback = new Callbacks("studentsViewCallback");
                view_subjectCallback = new Callbacks("subjectViewCallback");
                view_spinnerCallback = new Callbacks("spinnerViewCallback");
                view_addKidCallback = new Callbacks("addKidViewCallback");
                view_kidClassCallback = new Callbacks("kidClassViewCallback");
                view_assessmentCallback = new Callbacks("assessmentViewCallback");
                view_reportCallback = new Callbacks("reportViewCallback");
                kidsCallback = new Callbacks("kidsCallback");
                subjectsCallback = new Callbacks("subjectsCallback");
                addKidCallback = new Callbacks("addKidCallback");
                kidClassCallback = new Callbacks("kidClassCallback");
                assessmentCallback = new Callbacks("assessmentCallback");
                reportCallback = new Callbacks("reportCallback");
                // Each inward callback gets exactly one handler per instance; the sender is
                // ignored and only the argument is passed on.
                kidsCallback.@event.Publish.AddHandler((sender, arg) => kidsCallbackEvent(arg));
                subjectsCallback.@event.Publish.AddHandler((sender, arg) => subjectsCallbackEvent(arg));
                addKidCallback.@event.Publish.AddHandler((sender, arg) => addKidCallbackEvent(arg));
                kidClassCallback.@event.Publish.AddHandler((sender, arg) => kidClassCallbackAction(arg));
                assessmentCallback.@event.Publish.AddHandler((sender, arg) => assessmentCallbackAction(arg));
                reportCallback.@event.Publish.AddHandler((sender, arg) => vm_reportCallbackAction(arg));
            }


            public Student CurrentStudent
            {
                get => currentStudent;
                set => currentStudent = value;
            }

            /// <summary>
            /// Reads through currentStudent, so it needs a current kid; with none it throws
            /// NullReferenceException.
            /// </summary>
            public ObservableCollection<Subject> getSubjectCol => currentStudent.m_subjects;

            /// <summary>
            /// Returns whatever collection is stored now; a successful load swaps in a new
            /// collection, so a view should read this again after its callback fires.
            /// </summary>
            public ObservableCollection<Student> getStudsCol => studCol;

            public ObservableCollection<KidClass> KidClassCol => kidClassCol;

            public ObservableCollection<SessionAssessment> SessionAssessment => sessionAssessment;

            public Callbacks ViewCallback => view_callback;

            public Callbacks SubjectCallback => view_subjectCallback;

            public Callbacks SpinnerCallback => view_spinnerCallback;

            public Callbacks AddKidCallback => view_addKidCallback;

            public Callbacks KidClassCallback => view_kidClassCallback;

            public Callbacks AssessmentCallback => view_assessmentCallback;

            public Callbacks ReportCallback => view_reportCallback;


            /// <summary>
            /// The spinner is shown here and hidden by kidsCallbackEvent.
            /// </summary>
            public void getStuds()
            {
                showSpinner(true);

                service.studentService.getKidsCol(kidsCallback);
            }

            internal void showSpinner(bool spin)
            {
                if (spin)
                {
                    view_spinnerCallback.@event.Trigger(true);
                }
                else
                {
                    view_spinnerCallback.@event.Trigger(false);
                }
            }

            internal void kidsCallbackEvent(object arg)
            {
                showSpinner(false);
                // The service's reply must be an object array: index 0 a ResultType, index 1 the
                // kid collection on success.
                var result = (object[])arg;

                var resultType = (ResultType)result[0];

                // On error the view is told so, with the Error alone, and keeps its list.
                if (resultType is ResultType.Error)
                {
                    view_callback.@event.Trigger(new object[] {resultType});
                    return;
                }

                studCol = (ObservableCollection<Student>)result[1];

                // With no kids there is no current kid, and no classes to load.
                currentStudent = studCol.Count > 0 ? studCol[0] : null;

                if (currentStudent != null)
                {
                    // Loading kids also starts a class fetch for the first kid, reusing
                    // kidClassCallback, so kidClassCallbackAction runs without getKidClass being
                    // called.
                    service.getKidClass(currentStudent, kidClassCallback);
                }

                // The view gets only the ResultType in a one-item array and reads the kids through
                // getStudsCol.
                object res = new object[] {resultType};
                view_callback.@event.Trigger(res);
            }

            internal void subjectsCallbackEvent(object arg)
            {
                showSpinner(false);

                var result = (object[])arg;

                var resultType = (ResultType)result[0];

                if (resultType is ResultType.Error)
                {
                    // Unlike the kid handler, this view callback gets the bare ResultType, not an
                    // array.
                    view_subjectCallback.@event.Trigger(resultType);
                    return;
                }

                var subjCol = (ObservableCollection<Subject>)result[1];

                // Subjects are stored on the current kid itself and read back through
                // getSubjectCol.
                currentStudent.m_subjects = subjCol;

                view_subjectCallback.@event.Trigger(resultType);
            }

            public void addKid(Student kid)
            {
                showSpinner(true);

                service.addKid(kid, addKidCallback);
            }

            internal void addKidCallbackEvent(object arg)
            {
                showSpinner(false);

                var result = (object[])arg;
                var resultType = (ResultType)result[0];
                if (resultType is ResultType.Error)
                {
                    view_addKidCallback.@event.Trigger(false);
                    return;
                }

                // Success reuses the kid handler with the same argument, so the add reply must
                // carry the full updated kid list at index 1. This resets the current kid to the
                // first in the list and fires view_callback before the add view callback gets
                // true.
                kidsCallbackEvent(arg);

                view_addKidCallback.@event.Trigger(true);
            }


            public void getSubjects(string classID)
            {
                // No spinner is shown here, though subjectsCallbackEvent hides it on reply.
                service.getStudentSubjects(subjectsCallback, classID, currentStudent);
            }


            public void getKidClass()
            {
                showSpinner(true);

                service.getKidClass(currentStudent, kidClassCallback);
            }

            internal void kidClassCallbackAction(object arg)
            {
                showSpinner(false);

                var result = (object[])arg;

                var resultType = (ResultType)result[0];
                if (resultType is ResultType.Error)
                {
                    // On error the stored collection is emptied in place, so a view bound to it
                    // shows no classes; on success the reference is replaced instead.
                    kidClassCol.Clear();
                    view_kidClassCallback.@event.Trigger(false);

                    return;
                }

                kidClassCol = (ObservableCollection<KidClass>)result[1];

                view_kidClassCallback.@event.Trigger(true);
            }


            /// <summary>
            /// No spinner is shown or hidden for assessments.
            /// </summary>
            internal void assessmentCallbackAction(object arg)
            {
                var result = (object[])arg;
                var resultType = (ResultType)result[0];
                if (resultType is ResultType.Error)
                {
                    // Same rule as classes: cleared in place on error, replaced on success.
                    sessionAssessment.Clear();
                    view_assessmentCallback.@event.Trigger(false);

                    return;
                }

                sessionAssessment = (ObservableCollection<SessionAssessment>)result[1];

                view_assessmentCallback.@event.Trigger(true);
            }

            /// <summary>
            /// The type parameters have no constraints; the values are boxed into an array that the
            /// service reads by position: current kid, class, subject, assessment, then the
            /// callback itself.
            /// </summary>
            public void getAssessment<T1, T2, T3>(T1 kidClass, T2 subject, T3 assessment)
            {
                object[] st =
                {
                    currentStudent, kidClass, subject, assessment
                    , assessmentCallback
                };

                service.studentService.getAssessment(st);
            }


            /// <summary>
            /// Read from the service on every call; nothing is cached here.
            /// </summary>
            public SchoolInfoModel schoolInfo()
            {
                return service.studentService.appService.schoolInfo;
            }

            /// <summary>
            /// The order here is kid, subject, term, class, which differs from getAssessment's
            /// order, and the callback is passed separately instead of inside the array.
            /// </summary>
            public void getReport<T1, T2, T3>(T1 subject, T2 term, T3 kidClass)
            {
                object[] inputArr =
                {
                    currentStudent, subject, term, kidClass
                };

                service.getFinalReport(inputArr, reportCallback);
            }

            /// <summary>
            /// Only success or failure reaches the view; any report data at index 1 is not kept by
            /// this class.
            /// </summary>
            internal void vm_reportCallbackAction(object arg)
            {
                var result = (object[])arg;

                var resultType = (ResultType)result[0];

                if (resultType is ResultType.Error)
                {
                    view_reportCallback.@event.Trigger(false);

                    return;
                }

                view_reportCallback.@event.Trigger(true);
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static StudentsViewModel sharedViewModel => global::SharedState.ViewModelHolder.SharedViewModel;
    }
}
