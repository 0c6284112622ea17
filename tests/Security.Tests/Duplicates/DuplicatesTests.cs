using System;
using System.IO;
using System.Linq;
using SystemToolsWindows.Duplicates;
using Xunit;

namespace Security.Tests.Duplicates
{
    /// <summary>
    /// A folder with duplicate and unique files: the finder's groups and the auto-select rules.
    /// </summary>
    public sealed class DuplicatesTests : IDisposable
    {
        /// <summary>
        /// A new folder per test instance; Dispose removes it.
        /// </summary>
        readonly string _root = Path.Combine(Path.GetTempPath(), "dups-" + Guid.NewGuid().ToString("N"));

        public DuplicatesTests()
        {
            // Photos: two copies, the deeper one the newest. Documents: three copies, the deepest
            // the oldest. Same size as the photo but other content, a unique file, and two empty files.
            Write("a.jpg", "12345", 2020);
            Write("sub/a copy.jpg", "12345", 2022);
            Write("report.pdf", "a longer content", 2021);
            Write("sub/report.pdf", "a longer content", 2023);
            Write("sub/deeper/report.pdf", "a longer content", 2019);
            Write("other.txt", "54321", 2020);
            Write("unique.bin", "only once here", 2020);
            Write("empty1", "", 2020);
            Write("sub/empty2", "", 2020);
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        void Write(string name, string content, int year)
        {
            var path = P(name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            // Set after writing, since the write itself moves the time to now.
            File.SetLastWriteTime(path, new DateTime(year, 1, 1));
        }

        string P(string name) => Path.Combine(_root, name);

        [Fact]
        public void Find_groups_same_content_only_each_file_once()
        {
            // The sub folder is also under the root: its files must not become copies of themselves.
            var groups = DuplicateFinder.Find(new[] { _root, P("sub") });

            // Two groups: other.txt matches the photos' size but not their content, and the empty
            // and unique files form no group.
            Assert.Equal(2, groups.Count);
            var photos = groups.Single(g => g.Size == 5);
            Assert.Equal(new[] { P("a.jpg"), P("sub/a copy.jpg") }, photos.Files.Select(f => f.Path));
            Assert.All(photos.Files, f => Assert.Equal(DuplicateFileKind.Photo, f.Kind));
            var docs = groups.Single(g => g.Size == 16);
            Assert.Equal(3, docs.Files.Count);
            Assert.All(docs.Files, f => Assert.Equal(DuplicateFileKind.Document, f.Kind));
            // Modified carries the time set by Write.
            Assert.Equal(new DateTime(2019, 1, 1), docs.Files.Single(f => f.Path == P("sub/deeper/report.pdf")).Modified);
            Assert.All(groups.SelectMany(g => g.Files), f => Assert.False(f.Selected));
        }

        [Theory]
        [InlineData(nameof(DuplicateSelection.Oldest), "sub/deeper/report.pdf", "a.jpg")]
        [InlineData(nameof(DuplicateSelection.ShortestPath), "report.pdf", "a.jpg")]
        public void Each_rule_keeps_its_copy_and_selects_the_others(string rule, string keptDoc, string keptPhoto)
        {
            var groups = DuplicateFinder.Find(new[] { _root });
            // Builds the rule from its method name. The name must be a static DuplicateSelection
            // method matching KeepRule, or CreateDelegate throws.
            var keep = (DuplicateSelection.KeepRule)Delegate.CreateDelegate(typeof(DuplicateSelection.KeepRule), typeof(DuplicateSelection), rule);

            DuplicateSelection.SelectAllBut(groups, new[] { DuplicateFileKind.Photo, DuplicateFileKind.Document }, keep);

            Assert.Equal(new[] { P(keptDoc), P(keptPhoto) }.OrderBy(p => p),
                groups.SelectMany(g => g.Files).Where(f => !f.Selected).Select(f => f.Path).OrderBy(p => p));
        }

        [Fact]
        public void Delete_removes_the_selected_copies_and_drops_groups_left_with_one_file()
        {
            var groups = DuplicateFinder.Find(new[] { _root });
            // Newest keeps the 2022 photo and selects a.jpg. Documents are not ticked, so only the
            // report.pdf selected by hand goes.
            DuplicateSelection.SelectAllBut(groups, new[] { DuplicateFileKind.Photo }, DuplicateSelection.Newest);
            var docs = groups.Single(g => g.Size == 16);
            docs.Files.Single(f => f.Path == P("report.pdf")).Selected = true;

            Assert.Empty(DuplicateGroup.DeleteSelected(groups));

            Assert.False(File.Exists(P("a.jpg")));
            Assert.True(File.Exists(P("sub/a copy.jpg")));
            Assert.False(File.Exists(P("report.pdf")));
            // The photo group, left with one file, is dropped; the document group stays with two.
            Assert.Equal(new[] { docs }, groups);
            Assert.Equal(new[] { P("sub/deeper/report.pdf"), P("sub/report.pdf") }, docs.Files.Select(f => f.Path));
        }

        [Fact]
        public void Kinds_not_ticked_keep_their_selection()
        {
            var groups = DuplicateFinder.Find(new[] { _root });
            var photos = groups.Single(g => g.Size == 5);
            photos.Files[1].Selected = true;

            DuplicateSelection.SelectAllBut(groups, new[] { DuplicateFileKind.Document }, DuplicateSelection.Newest);

            // Photos are not ticked, so their selection is left as it was.
            Assert.Equal(new[] { false, true }, photos.Files.Select(f => f.Selected));
            // Newest keeps sub/report.pdf from 2023 and selects the other two.
            Assert.Equal(2, groups.Single(g => g.Size == 16).Files.Count(f => f.Selected));

            // A copy whose kind isn't ticked is left as it is, but the kept copy is never selected.
            var mixed = new DuplicateGroup(5, "h", new[] { "/x/a.jpg", "/x/b.mp4", "/x/c.txt" }
                .Select((p, i) => new DuplicateFile(p, 5, DateTime.MinValue, new DateTime(2020 + i, 1, 1)) { Selected = true }).ToList());
            // Modified years 2020 to 2022 make c.txt the kept copy. It is cleared though its kind
            // isn't ticked; b.mp4 stays selected; a.jpg is ticked and selected.
            DuplicateSelection.SelectAllBut(new[] { mixed }, new[] { DuplicateFileKind.Photo }, DuplicateSelection.Newest);
            Assert.Equal(new[] { true, true, false }, mixed.Files.Select(f => f.Selected));
        }
    }
}
