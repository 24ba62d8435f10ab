using System.Runtime.CompilerServices;
using System.Windows;

namespace YouBit
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Counts are kept as strings, so callers format them before assigning.
        /// </summary>
        private string databaseCount;
        private string personalCount;
        private string totalUsers;

        /// <summary>
        /// Each count setter raises PropertyChanged on every assignment, so bound labels refresh
        /// even when the text is the same.
        /// </summary>
        public string DatabaseCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.databaseCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                databaseCount = value;
                NotifyPropertyChanged();
            }
        }

        public string PersonalCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.personalCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                personalCount = value;
                NotifyPropertyChanged();
            }
        }

        public string TotalUsers
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.totalUsers;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                totalUsers = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// async void, so exceptions thrown after an await are not returned to the caller and
        /// nothing can await its completion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void RefreshData()
        {
        }
    }
}
