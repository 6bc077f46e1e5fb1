/*
 * Holds a card table's main pot balance, starting at zero.
 */
namespace TeenPatti.GameTable.Interface
{
    public class DataCardTable
    {
        public DataCardTable()
        {
            MainPotBalance = 0;
        }

        public long MainPotBalance { get; set; }
    }
}
