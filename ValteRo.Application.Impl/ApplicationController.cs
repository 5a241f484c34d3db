/*
 * Ends the repository context on request by passing Terminate straight through to the context
 * given at construction, with no other work of its own.
 */
using ValteRo.Application.Interfaces;
using ValteRo.Domain.Repository;

namespace ValteRo.Application.Impl
{
    public class ApplicationController : IApplicationController
    {
        IRepositoryContext _repositoryContext;


        public ApplicationController(IRepositoryContext repositoryContext)
        {
            _repositoryContext = repositoryContext;
        }

        public void Terminate()
        {
            _repositoryContext.Terminate();
        }

    }
}
