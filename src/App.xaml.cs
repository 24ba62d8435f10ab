/*
 * Application class whose constructor does no work of its own.
 */
namespace YouBit
{
    using System.Runtime.CompilerServices;
    using System.Windows;

    public partial class App : Application
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public App()
        {
        }
    }
}
