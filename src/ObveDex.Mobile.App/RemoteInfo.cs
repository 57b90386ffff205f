/*
 * Holds device registry subkey paths and a check that treats a non-empty AuthorizationCode value
 * under the Nivo key as marking that platform.
 */
namespace ObveDex.Mobile.App
{
    class RemoteInfo
    {
        internal static string RegNomad = @"Software\ObveDex\Mobile\LANDRiV-NOMAD\Settings\Security";
        internal static string RegNivo = @"Software\ObveDex\Mobile\LANDRiV-Nivo\Settings\Security";
        internal static string RegSPS = @"Software\ObveDex\Mobile\LANDRiV-TSC2\Settings\Security";
        internal static string RegSurveyBasic = @"Software\ObveDex\Mobile\Survey Basic\Settings\Security";
        internal static string RegAuthoCode = @"AuthorizationCode";

        internal static bool PlatformNivo()
        {
            RegistryMgrCE registry = new RegistryMgrCE();
            // A missing key makes GetValue return null, which IsNullOrEmpty treats the same as an
            // empty code.
            string data = (string)registry.GetValue(RegNivo, RemoteInfo.RegAuthoCode, string.Empty);
            if (string.IsNullOrEmpty(data))
            {
                return false;
            }
            return true;
        }
    }
}
