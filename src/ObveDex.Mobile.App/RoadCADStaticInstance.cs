/*
 * Holds one shared road CAD control: GetInstance(false) returns it, while GetInstance(true) first
 * replaces it with a new instance.
 */
namespace ObveDex.Mobile.App
{
    sealed class RoadCadStaticInstance: RoadCadControl
    {
    
        private static RoadCadStaticInstance instanceField = new RoadCadStaticInstance();

        public static RoadCadStaticInstance GetInstance(bool mode)
        {
            if (mode)
            {
                instanceField = new RoadCadStaticInstance();
            }
            return instanceField;
        }
    public RoadCadStaticInstance()
    {
    }
    }
}
