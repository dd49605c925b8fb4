/*
 * Gives the forms designer support for filter components. A type converter lets the designer
 * serialize a Filter as a constructor call. A component designer renames its dtFilter after the
 * filter's Table. The designer subscribes to the change service in Initialize and unsubscribes in
 * Dispose. When a property other than Name changes on its own filter, it picks the first free site
 * name in the sequence "dtFT_<table>", "dtFT_<table>_2", "dtFT_<table>_3" and so on.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms.Design;
using TorraTra.VeltalinDb;
using TorraTra.Dtree;


namespace TorraTra.Dtree.Design
{
    public sealed class FilterItemConverter : ExpandableObjectConverter
    {

        public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            // String is accepted here, but ConvertTo handles only InstanceDescriptor itself and
            // leaves String to the base converter.
            if (destType == typeof(InstanceDescriptor) || destType == typeof(String))
                return (true);

            return base.CanConvertTo(context, destType);
        }



        public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo info, Object value, Type destType)
        {
            if (destType == typeof(InstanceDescriptor))
            {
                Type type = typeof(Filter);
                InstanceDescriptor instance;
                // The arguments follow the Filter(String, RANGE_OP, String, String) signature.
                // Passing true marks the descriptor complete, so the serializer writes only this
                // constructor call and no property assignments.
                instance = new InstanceDescriptor(type.GetConstructor(new Type[] { typeof(String), typeof(RANGE_OP), typeof(String), typeof(string) }), new Object[] { ((Filter)value).Left, ((Filter)value).Operator, ((Filter)value).Right, ((Filter)value).FarRigth }, true);

                return (instance);
            }

            return base.ConvertTo(context, info, value, destType);
        }
    }




    public sealed class FilterDesigner : ComponentDesigner
    {
        private IComponentChangeService m_changeService;
        private IDesignerHost m_designerHost;


        public override void Initialize(IComponent comp)
        {
            base.Initialize(comp);


            m_changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            m_designerHost = (IDesignerHost)GetService(typeof(IDesignerHost));
            // The handler is removed again in Dispose, so the service holds no reference to this
            // designer afterwards.
            m_changeService.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);

        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {

                m_changeService.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);

            }
            base.Dispose(disposing);
        }


        private void OnComponentChanged(Object sender, ComponentChangedEventArgs ce)
        {
            if (ce.Component is dtFilter)
            {
                // Events with no member, or for the Name member, are ignored, so only property
                // edits lead to a rename.
                if (ce.Member != null && ce.Member.Name != "Name")
                {
                    dtFilter dtf = (dtFilter)ce.Component;
                    // Every designer hears changes to all components, so only the filter this
                    // designer owns is handled, and only once its Table is set.
                    if (dtf.Site != null
                        && dtf.Site.Name == this.Component.Site.Name
                        && dtf.Table != null
                    )
                    {
                        string refName = "dtFT_" + dtf.Table;
                        // A name that already has the prefix is kept. For example, "dtFT_Orders_2"
                        // is left alone when Table is "Orders".
                        if (dtf.Site.Name.StartsWith(refName))
                            return ;

                        IDesignerHost designerHost = (IDesignerHost)this.GetService(typeof(IDesignerHost));
                        bool bRename = false;
                        int ix = 2;
                        // Each pass rescans every filter for the candidate name. For example, if
                        // "dtFT_Orders" and "dtFT_Orders_2" are taken, the loop ends at
                        // "dtFT_Orders_3".
                        do
                        {
                            bRename = false;
                            foreach (Object o in designerHost.Container.Components)
                            {
                                if( o is dtFilter)
                                    if (((dtFilter)o).Site.Name == refName)
                                    {
                                        bRename = true;
                                        break;
                                    }
                            }
                            if (bRename)
                            {
                                refName = "dtFT_" + dtf.Table + "_" + ix.ToString();
                                ix++;
                            }
                        }
                        while (bRename);
                        dtf.Site.Name = refName;
                        
                    }
                }
            }
        }
    }
}
