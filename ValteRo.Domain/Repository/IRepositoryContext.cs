namespace ValteRo.Domain.Repository
{
    /// <summary>
    /// The store that repositories share: SaveChanges persists what they staged, Terminate ends it.
    /// </summary>
    public interface IRepositoryContext
    {
        int SaveChanges();

        void Terminate();
    }
}
