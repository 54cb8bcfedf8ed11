/* Stand-in for the vendor's UpdateLab.dll (an online update service, not available here).
 * CheckUpdateV2W answers "no update": it returns at once and leaves the program running. */
void CheckUpdateV2W(void *Handle, const unsigned short *CheckURL, const unsigned short *BasePath,
                    const unsigned short *MainProgramName, const unsigned short *RestartProgramName,
                    const unsigned short *RestartParam, int ForcedUpdate, int ShutdownProgram,
                    int AutoComplete)
{
}
