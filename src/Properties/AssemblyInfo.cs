using System.Runtime.CompilerServices;

// The tests drive the internal controllers with test views, as the controllers' callers do.
[assembly: InternalsVisibleTo("L2.CommonControls.Tests")]
