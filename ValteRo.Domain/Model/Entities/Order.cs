/*
 * Order entity carrying only an integer OrderID, stored like every other EntityBase descendant.
 */
namespace ValteRo.Domain.Model.Entities
{
    public class Order : EntityBase
    {
        public int OrderID { get; set; }
    }
}
