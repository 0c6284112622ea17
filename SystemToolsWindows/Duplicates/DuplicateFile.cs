using System;
using System.ComponentModel;

namespace SystemToolsWindows.Duplicates
{
    /// <summary>
    /// One copy in a group of duplicates: where it is, its size, kind and dates, and whether it is
    /// selected for deletion.
    /// </summary>
    public class DuplicateFile : INotifyPropertyChanged
    {
        private bool _selected;

        public event PropertyChangedEventHandler PropertyChanged;

        public DuplicateFile(string path, long size, DateTime created, DateTime modified)
        {
            Path = path;
            Size = size;
            Kind = DuplicateFinder.KindOf(path);
            Created = created;
            Modified = modified;
        }

        public string Path { get; }
        public long Size { get; }
        public DuplicateFileKind Kind { get; }
        public DateTime Created { get; }
        public DateTime Modified { get; }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (_selected == value)
                    return;
                _selected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Selected)));
            }
        }
    }
}
