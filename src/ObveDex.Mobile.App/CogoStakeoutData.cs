/*
 * Declares an empty abstract stakeout data base class and subclass.
 */
namespace ObveDex.Mobile.App
{
    internal class CogoStakeoutData : BaseStakeoutData
    {

    }

    public abstract class BaseStakeoutData
    {
        protected BaseStakeoutData()
        {
        }
    }
}
