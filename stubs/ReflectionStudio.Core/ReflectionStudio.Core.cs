// Stand-in for ReflectionStudio.Core, the host shell's library, which no registry serves:
// only the members that the VK2KD document calls.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ReflectionStudio.Components.UserControls
{
    /// <summary>The base of the host's documents; the host creates one and calls SetUp.</summary>
    public class DocumentBase : UserControl
    {
        public virtual void SetUp(Dictionary<string, object> dicParamater)
        {
        }
    }
}

namespace Labs.Filtering
{
    /// <summary>The host's grid; its filtering is not rebuilt.</summary>
    public class FilteringDataGrid : DataGrid
    {
    }
}

namespace ReflectionStudio.Core.Events
{
    public static class Tracer
    {
        public static void Error(string message, Exception ex)
        {
            Console.Error.WriteLine(ex.Message + Environment.NewLine + message);
        }
    }
}

namespace ReflectionStudio.Core.Helpers
{
    /// <summary>Shows the wait cursor over its owner while it lives.</summary>
    public class LongOperation : IDisposable
    {
        FrameworkElement owner;
        Cursor oldCursor;

        public LongOperation(FrameworkElement owner, string message)
        {
            this.owner = owner;
            oldCursor = owner.Cursor;
            owner.Cursor = Cursors.Wait;
        }

        public void Dispose()
        {
            owner.Cursor = oldCursor;
        }
    }
}
