/*
 * Hosts a background service whose start call awaits its own execution step directly, so startup
 * finishes only when that step returns; stopping completes at once without waiting on anything.
 */
namespace CodexLocalUpdateServices.LongRuningServices
{
    public class LongCodexCUF365IOService : BackgroundService
    {
        public LongCodexCUF365IOService()
        {

        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {

        }

        public override async Task StartAsync(CancellationToken cancellationToken)
        {
            await ExecuteAsync(cancellationToken);
        }




        public override Task StopAsync(CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }
    }
}
