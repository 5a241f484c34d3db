/*
 * A disposable unit of work with a single Commit step; callers dispose it when done.
 */
using System;

namespace ValteRo.Application.Interfaces
{
    public interface IUnitOfWork : IDisposable
    {
        void Commit();
    }
}
