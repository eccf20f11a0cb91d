using System;

namespace pelrilor.dts
{
    /// <summary>
    /// Base of the search objects that are used in using blocks; they hold nothing to release.
    /// </summary>
    public abstract class DisposableObject : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
