/*
 * Sets a form's control texts from server-side form configuration when the form loads, and falls
 * back to language localization when that configuration is not applied. OnLoad calls
 * ApplyConfigSettings, which reads the configurable form id, fetches the configuration data set,
 * keeps the rows for that id and writes each row's Text into the control whose name matches. The
 * outcome also sets LocalizationSettingsEnabled, so configuration and localization never both
 * drive the texts.
 */
using System;

namespace Elsavel.Client.Agent
{
    public class ConfigurableForm : LocalizableForm
    {
        /// <summary>
        /// Returning 0 opts the form out of configuration; subclasses return a positive id to take
        /// part.
        /// </summary>
        protected virtual int GetConfigurableFormId()
        {
            return 0;
        }

        protected virtual bool ApplyConfigSettings()
        {
            bool isFormConfigured = false;
            int formId = 0;

            try
            {
                formId = GetConfigurableFormId();

                // Only a positive id with forms configuration switched on in settings reaches the
                // web service; otherwise the method returns false.
                if (formId > 0 && Globals.SettingsManager.IsFormsConfigurationEnabled)
                {
                    var formsConfigurationDataSet = Globals.AgentWebServiceStub.GetFormsConfigurationSettings(false);
                    if (formsConfigurationDataSet != null)
                    {
                        var ds = formsConfigurationDataSet;
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            var dv = ds.Tables[0].DefaultView;
                            // For form id 12 the filter is "FormId=12", so the view holds only
                            // that form's rows.
                            dv.RowFilter = string.Format("FormId={0}", formId);

                            var count = dv.Count;
                            var errCount = 0;

                            // apply settings to all form controls matching settings
                            for (int i = 0; i < count; i++)
                            {
                                var row = dv[i];
                                // Looks the name up in the form's own Controls collection; an
                                // unknown name yields null.
                                var control = Controls[(string)row["ControlName"]];
                                if (control != null)
                                {
                                    control.Text = (string)row["Text"];
                                }
                                else
                                {
                                    errCount++;
                                    // Stops at the first unmatched name: texts already written
                                    // stay on their controls, but the form counts as not
                                    // configured.
                                    break;
                                }
                            }
                            // With zero matching rows errCount stays 0, so the form still counts
                            // as configured and localization is switched off.
                            isFormConfigured = (errCount == 0);
                            if (isFormConfigured)
                            {
                                Elsavel.Common.Logging.LogEvent(string.Format("{0} Form {1} has been configured", Globals.AgentWebServiceStub.GetCurrentSessionId(), formId));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception leaves isFormConfigured false, so OnLoad falls back to
                // localization.
                Elsavel.Common.Logging.LogEvent(string.Format("{0} Error configuring form {1}", Globals.AgentWebServiceStub.GetCurrentSessionId(), formId), ex);
            }

            LocalizationSettingsEnabled = !isFormConfigured;

            return isFormConfigured;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // Runs after base.OnLoad so configured texts are applied once the base load handling
            // has finished.
            if (!this.ApplyConfigSettings())
            {
                LocalizationSettingsEnabled = true; // if there are no config settings, we need to apply language settings
                this.ApplyLocalizationSettings();
            }
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
        }

        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);
        }
    }
}
