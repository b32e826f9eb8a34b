/*
 * An Autofac module that registers XtraMessageBox_Handler as the IMessageBox_Handler service, with
 * a new instance for every resolve.
 */
using Autofac;
using L2.CommonControls._3rdParty;
using L2.GeneralFunctionLibrary.Interfaces;

namespace L2.CommonControls
{
    public class CommonControlDependencyLoader : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<XtraMessageBox_Handler>().As<IMessageBox_Handler>().InstancePerDependency();
        }
    }
}
