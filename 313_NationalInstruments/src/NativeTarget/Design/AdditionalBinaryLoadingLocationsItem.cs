/*
 * Row model for one directory path that raises `PropertyChanged` whenever `Index`, `Header` or
 * `PathHasError` actually changes. Setting `Header` also recomputes `PathHasError` through the
 * path validator, and an empty path never counts as an error.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NationalInstruments.CommonModel;

namespace NationalInstruments.NativeTarget.Design
{
    internal class AdditionalBinaryLoadingLocationsItem : INotifyPropertyChanged
    {
        private string _header;
        private int _index;
        private bool _pathHasError;

        public AdditionalBinaryLoadingLocationsItem(string directoryPath, int index)
        {
            Header = directoryPath;
            Index = index;
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        public int Index
        {
            get => _index;
            set
            {
                if (_index != value)
                {
                    _index = value;
                    OnPropertyChanged(nameof(Index));
                }
            }
        }

        public string Header
        {
            get => _header;
            set
            {
                // Null is ignored and an equal value raises nothing. In the constructor `_header`
                // starts as null, so even an empty path is stored and raises a change.
                if (value != null && _header != value)
                {
                    _header = value;
                    // For example, "" gives `false` without calling the validator, and a non-empty
                    // path gives the inverse of `IsValid`.
                    PathHasError = !string.IsNullOrEmpty(_header) &&
                                   !NativeApplicationAdditionalBinaryLoadingPathValidator.IsValid(_header);
                    OnPropertyChanged(nameof(Header));
                }
            }
        }

        public bool PathHasError
        {
            get => _pathHasError;
            set
            {
                if (value != _pathHasError)
                {
                    _pathHasError = value;
                    OnPropertyChanged(nameof(PathHasError));
                }
            }
        }

        private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
