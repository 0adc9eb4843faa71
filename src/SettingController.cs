using uFrame.IOC;

namespace Draterex
{
    /// <summary>
    /// Hands refresh and save of a setting to SettingsService.
    /// </summary>
    public class SettingController : SettingControllerBase
    {
        [Inject]
        public SettingsService SettingsService;

        public override void InitializeSetting(SettingViewModel viewModel)
        {
            base.InitializeSetting(viewModel);
        }

        public override void RefreshValue(SettingViewModel viewModel)
        {
            base.RefreshValue(viewModel);
            // Assigning to the parameter changes only the local variable, so the caller still
            // holds its original model.
            viewModel = SettingsService.RefreshSetting(viewModel);
        }

        public override void SaveValue(SettingViewModel viewModel)
        {
            base.SaveValue(viewModel);
            SettingsService.SaveSetting(viewModel);
        }
    }
}
