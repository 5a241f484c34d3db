namespace ValteRo.Domain.Model.Entities
{
    /// <summary>
    /// Root of every entity; repositories accept only its descendants.
    /// </summary>
    public abstract class EntityBase
    {
    }
}
