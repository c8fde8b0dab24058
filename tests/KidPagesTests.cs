/*
 * Exercises a kid's page and what opens from it: the subject details with class averages, and the
 * term report. OpenTobi goes through HomeTests.OpenHome, selects a kid and waits until both the
 * classes and subjects lists are filled. Each test then changes a class, subject, segment or term
 * by setting a selection or sending a tap, and polls the lists with Until, because every load
 * finishes later on the UI loop. The constructor takes the fixture only so the class belongs to
 * the backend collection.
 */
using System.Collections;
using System.Linq;
using PrineNex.View;
using Xamarin.Forms;
using Xunit;
using static PrineNex.Tests.Phone;
using KidClass = PrineNex.Model.KidClassModule.KidClass;
using SessionAssessment = PrineNex.Model.SessionAssessmentModule.SessionAssessment;
using Subject = PrineNex.Model.SubjectModule.Subject;

namespace PrineNex.Tests
{
    /// <summary>A kid's page, subject details and term report, reached from Home.</summary>
    [Collection("backend")]
    public class KidPagesTests
    {
        public KidPagesTests(BackendFixture fixture) { }

        static StudentView OpenTobi()
        {
            HomeView home = HomeTests.OpenHome();
            home.FindByName<CollectionView>("studentCol").SelectedItem = HomeTests.Kids(home).First(k => k.name == "Tobi Obi");
            StudentView page = WaitFor<StudentView>();
            // Both counts are polled in one condition, two classes and three subjects of the
            // current class, so a test never reads one list while the other is still loading.
            Until(() => Items<KidClass>(page, "classCol").Length == 2 && Items<Subject>(page, "subjectCol").Length == 3, "the classes and the current class's subjects");
            // Pages opened before stay subscribed to the shared view model and load the subjects
            // again: let those loads end, as they do before a finger touches the page.
            Settle();
            return page;
        }

        [Fact]
        public void ShowsTheKidClassesAndSubjects()
        {
            StudentView page = OpenTobi();
            Assert.Equal("Obi", page.FindByName<Label>("lastLbl").Text);
            Assert.Equal("JSS2", page.FindByName<Label>("classLbl").Text);
            Assert.Equal("ACTIVE", page.FindByName<Label>("statusLbl").Text);
            Assert.Equal("https://images.example.org/lanra/students/STU1001.png", ((UriImageSource)page.FindByName<ImageButton>("kidImg").Source).Uri.ToString());
            Assert.Equal(new[] { "JSS1 A", "JSS2 A" }, Items<KidClass>(page, "classCol").Select(c => c.name));
            // The later class is the one selected on open, which is why three subjects show rather
            // than the earlier class's two.
            Assert.Equal("JSS2 A", ((KidClass)page.FindByName<CollectionView>("classCol").SelectedItem).name);
            // Assert.Equal compares the sequences in order, so the order in which subjects are
            // listed is part of the check.
            Assert.Equal(new[] { "english", "further maths", "maths" }, Items<Subject>(page, "subjectCol").Select(s => s.subject));
        }

        [Fact]
        public void PickingAnotherClassShowsItsSubjects()
        {
            StudentView page = OpenTobi();
            CollectionView classes = page.FindByName<CollectionView>("classCol");
            classes.SelectedItem = Items<KidClass>(page, "classCol").First(c => c.name == "JSS1 A");
            // Picking the earlier class replaces the subjects rather than appending to them.
            Until(() => Items<Subject>(page, "subjectCol").Select(s => s.subject).SequenceEqual(new[] { "basic science", "maths" }), "last year's subjects");
            // Every row must carry that class's code in classIn, written without the space the
            // class name has.
            Assert.All(Items<Subject>(page, "subjectCol"), s => Assert.Equal("JSS1A", s.classIn));
        }

        [Fact]
        public void SubjectDetailsListTheAssessmentsWithClassAverages()
        {
            StudentView kid = OpenTobi();
            kid.FindByName<CollectionView>("subjectCol").SelectedItem = Items<Subject>(kid, "subjectCol").First(s => s.subject == "maths");
            StudentDetailsView page = WaitFor<StudentDetailsView>();
            Assert.Equal("MATHS", page.FindByName<Label>("subjectTitleLbl").Text);
            Until(() => Items<SessionAssessment>(page, "classAverageCol").Length == 2, "the assignments");
            SessionAssessment first = Items<SessionAssessment>(page, "classAverageCol").First(a => a.name == "Maths Assignment 1");
            // The statistics are kept as strings on the model, hence a tuple of strings rather
            // than numbers.
            Assert.Equal(("90", "30", "60"), (first.highest, first.lowest, first.average));

            // The list's item template is built by hand and bound to one assessment, so the card's
            // bars can be checked without waiting for a rendered row.
            AverageView card = (AverageView)page.FindByName<CollectionView>("classAverageCol").ItemTemplate.CreateContent();
            card.BindingContext = first;
            Assert.Equal("Maths Assignment 1", card.FindByName<Label>("titleLbl").Text);
            // With a highest of 90 and a lowest of 30, the card is expected to colour 9 and 3
            // cells; the remaining cells keep a transparent background.
            Assert.Equal(9, card.FindByName<StackLayout>("highestStack").Children.Count(c => c.BackgroundColor != Color.Transparent));
            Assert.Equal(3, card.FindByName<StackLayout>("lowestStack").Children.Count(c => c.BackgroundColor != Color.Transparent));

            SegmentedControl segments = page.FindByName<SegmentedControl>("segmentControl");
            // secondTap and thirdTap are fields of the control and are tapped directly; each
            // switch replaces the list with that kind of assessment, one row each for this
            // subject.
            segments.secondTap.SendTapped(segments);
            Until(() => Items<SessionAssessment>(page, "classAverageCol").Select(a => a.name).SequenceEqual(new[] { "Maths Test 1" }), "the tests");
            segments.thirdTap.SendTapped(segments);
            Until(() => Items<SessionAssessment>(page, "classAverageCol").Select(a => a.name).SequenceEqual(new[] { "Maths Examination 1" }), "the examinations");

            Tap(page, "backTap");
            // Going back returns to the same StudentView instance that opened the details.
            Assert.Same(kid, WaitFor<StudentView>());
        }

        [Fact]
        public void TermReportShowsEachSubjectsMarks()
        {
            StudentView page = OpenTobi();
            Click(page, "resultBtn");
            ContentView frame = page.FindByName<ContentView>("reportFrame");
            Assert.True(frame.IsVisible);
            ReportView report = page.FindByName<ReportView>("reportView");
            Assert.Equal("Tobi Obi", report.FindByName<Label>("studentName").Text);
            Picker terms = report.FindByName<Picker>("termPicker");

            // The picker items are term names; each selection starts a fresh load of that term's
            // report rows.
            terms.SelectedItem = "First Term";
            Until(() => Items<Subject>(report, "reportCol").Length == 3, "the first term's report");
            Subject maths = Items<Subject>(report, "reportCol").First(s => s.subject == "maths");
            // Worked marks for the first term: 18 + 16 + 52 gives the total of 86.
            Assert.Equal((18.0, 16.0, 52.0, 86.0), (maths.report.assignment, maths.report.test, maths.report.exam, maths.report.total));

            terms.SelectedItem = "Second Term";
            // The second term lists only two subjects, so the rows are replaced, not merged with
            // the first term's.
            Until(() => Items<Subject>(report, "reportCol").Select(s => s.subject).SequenceEqual(new[] { "further maths", "maths" }), "the second term's report");

            // Third Term, picked before First Term's replies are in, lists none of them.
            terms.SelectedItem = "First Term";
            terms.SelectedItem = "Third Term";
            // Settle rather than Until, because the expected state, an empty list, is also the
            // state before any reply arrives; the second gives late replies time to fill it
            // wrongly.
            Settle();
            Assert.Empty(Items<Subject>(report, "reportCol"));

            report.FindByName<Button>("closeBtn").SendClicked();
            // Drain runs the queued close before the frame is checked.
            Drain();
            Assert.False(frame.IsVisible);
        }

        [Fact]
        public void TermReportOfAKidWithNoClassesShowsNoRows()
        {
            HomeView home = HomeTests.OpenHome();
            // The second seeded kid has no classes, so its report has nothing to list.
            home.FindByName<CollectionView>("studentCol").SelectedItem = HomeTests.Kids(home).First(k => k.name == "Kemi Obi");
            StudentView page = WaitFor<StudentView>();
            Click(page, "resultBtn");
            ReportView report = page.FindByName<ReportView>("reportView");
            report.FindByName<Picker>("termPicker").SelectedItem = "First Term";
            Settle();
            Assert.Empty(Items<Subject>(report, "reportCol"));
            // The kid's page must still be in front: an empty report neither navigates away nor
            // opens another page.
            Assert.Same(page, Front);
        }
    }
}
