/*
 * Base class that raises PropertyChanged with the caller's member name unless a name is given; an
 * empty name tells WPF bindings that all properties changed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ZugferdAddIn.UI.Core
{
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string? name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
