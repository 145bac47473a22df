/*
 * Provides an empty Run entry point receiving mandant, project and Wirtschaftsjahr.
 */
using RConnect.Definitions;
using RConnect.Definitions.Anl;

class CustomCode
{
    public void Run(IMandant mandant, IAnlProject anlProject, IAnlWirtschaftsjahr anlWj)
    {
    }
}
