/*
 * Wraps System.ServiceProcess calls for one Windows service, identified by a name that Redefine
 * can change. Status queries create a new ServiceController each time, so they report the current
 * state. The async start and stop methods send the command, then poll the status once per second.
 * The wait is limited by WaitForServiceResponce from CodexStaticDataConfiguration.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.ServiceProcess;
using VELROVIK.Codex.Codex365.Configurations;
using VELROVIK.Codex.Codex365.License;



namespace VELROVIK.Codex.Codex365.WindowsServices
{
    public class CodexWindowsServiceManager
    {
        private string _serviceName;
        public CodexWindowsServiceManager(string servicename)
        {
            _serviceName = servicename;
        }

        public void Redefine(string servicename)
        {
            // Every later call on this instance targets the new name.
            _serviceName = servicename;

        }
        public bool isInstalled()
        {
            var services = ServiceController.GetServices();
            // Names are compared after lowercasing and trimming both sides, so "Codex " and
            // "codex" match.
            var svc = services.FirstOrDefault(s => s.ServiceName.ToLower().Trim() == _serviceName.ToLower().Trim());

            if (svc == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Any exception from constructing or starting the controller is swallowed and reported as
        /// false. A true result only means Start was sent, not that the service is running.
        /// </summary>
        public bool RunService()
        {
            try
            {
                var controller = new ServiceController(_serviceName);
                controller.Start();

                return true;
            }
            catch
            {

                return false;
            }
        }

        public bool StopService()
        {
            ServiceController sc = new ServiceController(_serviceName);
            if (!sc.CanStop)
                return false;
            // Stop is sent without waiting; the service may still be StopPending when this returns
            // true.
            sc.Stop();
            return true;
        }

        public bool IsServiceRuning()
        {
            var service = new ServiceController(_serviceName);
            return(service.Status == ServiceControllerStatus.Running ? true : false);
        }

        public ServiceControllerStatus ServiceStatus()
        {
            
        
            return new ServiceController(_serviceName).Status;
        }

        public ServiceControllerStatus RefreshStatus()
        {
            //{ Stopped, Start Pending, Stop Pending, Running, Continue Pending, Pause Pending, Paused}
            return new ServiceController(_serviceName).Status;
        }

        private string GetStatus(string SERVICENAME)
        {
            
            var service = new ServiceController(SERVICENAME);
            switch (service.Status)
            {
                case ServiceControllerStatus.Running:
                    return "Running";
                case ServiceControllerStatus.Stopped:
                    return "Stopped";
                case ServiceControllerStatus.Paused:
                    return "Paused";
                case ServiceControllerStatus.StopPending:
                    return "Stopping";
                case ServiceControllerStatus.StartPending:
                    return "Starting";
                default:
                    return "Status Changing";
            }
        }

        public async Task<bool> StopServiceAsync()
        {
            var service = new ServiceController(_serviceName);
            bool isStoped = false;
            if (!service.CanStop)
                return isStoped;
            service.Stop();
            // Values outside 1..60 fall back to 30. For example, 0 becomes 30, giving up to 30
            // one-second waits before giving up.
            var counter = CodexStaticDataConfiguration.Instance.content.WaitForServiceResponce;
            if (counter<=0 || counter>60)
                counter=30;
            while (service.Status != ServiceControllerStatus.Stopped)
            {
                await Task.Delay(1000);
                counter--;
                // On timeout the loop breaks before Refresh, so the check below uses the status
                // from the previous poll.
                if (counter == 0)
                    break;
                // ServiceController caches Status, so Refresh is needed for the loop to see the
                // change.
                service?.Refresh();
            }

            if (service.Status == ServiceControllerStatus.Stopped)
                isStoped= true;

            return isStoped;
        }

        public async Task<bool> SartServiceAsync()
        {
            
            var service = new ServiceController(_serviceName);
            bool isStarted = false;
            // Unlike RunService, any exception from Start is not caught here and reaches the
            // caller.
            service.Start();
            var counter = CodexStaticDataConfiguration.Instance.content.WaitForServiceResponce;
            if (counter <= 0 || counter > 60)
                counter = 30;

            while (service.Status != ServiceControllerStatus.Running)
            {
                await Task.Delay(1000);
                counter--;
                if (counter == 0)
                    break;
                service?.Refresh();
            }

            if (service.Status == ServiceControllerStatus.Running)
                isStarted = true;

            return isStarted;
        }
    }
}
