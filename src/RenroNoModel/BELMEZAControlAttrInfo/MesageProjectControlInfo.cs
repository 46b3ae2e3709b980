/*
 * Builds the name tables and property lookups that let a script refer to controls, pages and
 * system settings by dotted names. InitControlScriptInfo must run after pageList and currentPage
 * are set. It refills three name lists (controls of the current page, all pages, public controls
 * of other pages) and the per-type control lists in infos. The GetAttrInfo family then turns
 * dotted paths into ControlScriptInfoModel entries by walking a control's TypeDescriptor
 * properties: each browsable top-level property is a group, and its browsable child properties are
 * the attributes. GetSysPar, GetSysLocalPar and GetSysParModel do the same one level deep for the
 * system settings objects.
 */
using BELMEZAControl;
using ATKControl;
using BELMEZAControl.BELMEZAControlAttrStruct;
using BELMEZAControl.BELMEZAControlPage;
using BELMEZAControl.FunctionInterface;
using BELMEZAControl.ProjectInfo;
using RenroNo.RenroNoModel.BlocklySys;
using RenroNo.RenroNoModel.OtherModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace RenroNo.RenroNoModel.BELMEZAControlAttrInfo
{
    public class MesageProjectControlInfo
    {
        /// <summary>
        /// Every page of the project. InitControlScriptInfo walks all of them, and dotted-path
        /// lookup uses this list to resolve a leading page name.
        /// </summary>
        public PageInfoList pageList;//页面集合
        /// <summary>
        /// The page treated as local: its controls fill parModels, its entries get CrossPageFlag
        /// false, and it is skipped when public controls are gathered. It must be set before
        /// InitControlScriptInfo or any GetAttrInfo call, since those read it.
        /// </summary>
        public BELMEZAPageUIList currentPage;//当前页面
        public ControlBasic currentControl;//当前控件
        /// <summary>
        /// Settings object searched by GetSysParModel; it must be set before that call.
        /// </summary>
        public HmiSystemConfigEdit sys;
        public HmiSystemLocal sysLocal;

        /// <summary>
        /// Names of the current page's controls, rebuilt on each InitControlScriptInfo.
        /// </summary>
        public List<ParItemModel> parModels = new List<ParItemModel>();
        /// <summary>
        /// Names of all pages, the current one included.
        /// </summary>
        public List<ParItemModel> parModels_page = new List<ParItemModel>();
        /// <summary>
        /// Names in the form "Page.Control" for controls marked IsPub on pages other than the
        /// current one.
        /// </summary>
        public List<ParItemModel> parModels_pub = new List<ParItemModel>();
        /// <summary>
        /// Display labels in the same order as the indexes 0, 1 and 2 that GetParItemModels
        /// accepts.
        /// </summary>
        public List<string> parModels_Type = new List<string>() { "控件", "页面", "全局控件" };
        /// <summary>
        /// Control script entries grouped by control type: slot n holds the controls whose wid_type
        /// converts to n, so every type's integer value must be below the array length of 134.
        /// </summary>
        List<ControlScriptInfo>[] infos;

        private ControlAttrInfo controlAttrInfo;

        List<List<ControlScriptInfoModel>> Attrinfos;

        public MesageProjectControlInfo()
        {
            // Each slot gets its own empty list up front, so ClearInfo and GetControlsScript never
            // meet a null slot.
            infos = new List<ControlScriptInfo>[134];
            for (int i = 0; i < infos.Count(); i++)
            {
                infos[i] = new List<ControlScriptInfo>();
            }
            // Supplies the per-type attribute builders that GetGrouInfos invokes.
            controlAttrInfo = new ControlAttrInfo();

        }

        public void InitControlScriptInfo()
        {
            // Clearing first keeps repeated calls from piling duplicate entries on top of earlier
            // runs.
            ClearInfo();
            parModels.Clear();
            parModels_page.Clear();
            parModels_pub.Clear();
            for (int i = 0; i < currentPage.Count; i++)
            {
                // Each control's ToString() is its script name, the same string
                // InitPageControlInfo stores as the entry name.
                parModels.Add(new ParItemModel(currentPage[i].ToString()));
            }
            for (int i = 0; i < pageList.Count; i++)
            {
                parModels_page.Add(new ParItemModel(pageList[i].ToString()));
                // Every page is indexed, the current one included; InitPageControlInfo marks
                // entries from other pages as cross-page.
                InitPageControlInfo(pageList[i]);
            }
            for (int i = 0; i < pageList.Count; i++)
            {
                // The current page is skipped because its controls are already listed by name in
                // parModels.
                if (pageList[i] == currentPage)
                {

                }
                else
                {
                    for (int j = 0; j < pageList[i].Count; j++)
                    {
                        if (pageList[i][j].IsPub)
                        {
                            // Example: a public control Lamp1 on page Page2 is stored as
                            // "Page2.Lamp1", the same two-part form that GetParModel_Pub is later
                            // asked for.
                            parModels_pub.Add(new ParItemModel(pageList[i].ToString() + "." + pageList[i][j].ToString()));
                        }

                    }
                }
            }
        }

        public List<ParItemModel> GetParItemModels(int i)
        {
            // 0, 1 and 2 select the control, page and public lists, matching parModels_Type. Any
            // other value falls back to the control list instead of returning null.
            switch (i)
            {
                case 0: return parModels;
                case 1: return parModels_page;
                case 2: return parModels_pub;
            }

            return parModels;
        }

        public ParItemModel GetParModel(string str)
        {
            // Controls are searched before pages, so if a control and a page share a script
            // string, the control's entry is returned. Returns null when neither list matches.
            for (int i = 0; i < parModels.Count; i++)
            {
                if (parModels[i].Str_script == str)
                {
                    return parModels[i];
                }
            }
            for (int i = 0; i < parModels_page.Count; i++)
            {
                if (parModels_page[i].Str_script == str)
                {
                    return parModels_page[i];
                }
            }
            return null;
        }

        public ParItemModel GetParModel_Pub(string str)
        {
            // Exact, case-sensitive comparison against the "Page.Control" strings built in
            // InitControlScriptInfo; null when nothing matches.
            for (int i = 0; i < parModels_pub.Count; i++)
            {
                if (parModels_pub[i].Str_script == str)
                {
                    return parModels_pub[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 清空当前訊息
        /// </summary>
        public void ClearInfo()
        {
            // Empties each per-type list in place, so lists already handed out by
            // GetControlsScript are emptied too.
            for (int i = 0; i < infos.Length; i++)
            {
                infos[i].Clear();
            }
        }

        /// <summary>
        /// 把页面的控件按类型加入控件脚本列表；其他页面的控件标为跨页
        /// </summary>
        void InitPageControlInfo(BELMEZAPageUIList page)
        {
            // Each control lands in the list for its type, and an entry from any page other than
            // currentPage gets CrossPageFlag true. Par is kept on the entry so GetGrouInfos can
            // build the control's attribute groups later.
            for (int i = 0; i < page.Count; i++)
            {
                ControlScriptInfo info = new ControlScriptInfo();
                info.type = page[i].GetWidType();
                info.name = page[i].ToString();
                info.pageName = page.ToString();
                info.CrossPageFlag = page != currentPage;
                info.par = page[i].Par;
                // Throws IndexOutOfRangeException if a type's integer value is 134 or more.
                infos[(int)info.type].Add(info);
            }
        }

        /// <summary>
        /// Flattens a control into one entry per browsable child of each browsable top-level
        /// property. The top-level display name becomes GroupName and the child's display name
        /// becomes AttrName. Entries are always tagged with the current page and as not cross-page;
        /// the two-argument overload overrides both.
        /// </summary>
        public List<ControlScriptInfoModel> GetAllAttrInfo(ControlBasic obj)
        {
            List<ControlScriptInfoModel> list = new List<ControlScriptInfoModel>();
            string strGroupName = string.Empty;
            string strAttrName = string.Empty;
            string strDes = string.Empty;
            object oValue = null;
            bool isReadOnly = false;
            bool isVis = true;

            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(obj);

            for (int i = 0; i < properties.Count; i++)
            {
                PropertyDescriptor pd = properties[i];
                if (!pd.IsBrowsable)
                    continue;
                strGroupName = pd.DisplayName;

                object oType = pd.GetValue(obj);

                PropertyDescriptorCollection properChildties = pd.GetChildProperties();

                // Values that implement IRefreshAttributes are asked to refresh attribute
                // visibility before the child loop reads IsBrowsable.
                if (oType is IRefreshAttributes)
                {
                    (oType as IRefreshAttributes).RefreshAttributesVisible();
                }

                for (int j = 0; j < properChildties.Count; j++)
                {
                    PropertyDescriptor pdChild = properChildties[j];
                    if (!pdChild.IsBrowsable)
                        continue;
                    // The declared type, so an attribute that holds null still has one.
                    Type t = pdChild.PropertyType;
                    AttributeCollection atrcol = pdChild.Attributes;
                    if (!pdChild.IsBrowsable)
                    {
                        continue;
                    }
                    strAttrName = pdChild.DisplayName;
                    strDes = pdChild.Description;
                    isReadOnly = pdChild.IsReadOnly;
                    isVis = pdChild.IsBrowsable;
                    oValue = pdChild.GetValue(oType);

                    ControlScriptInfoModel infoModel = new ControlScriptInfoModel();
                    infoModel.Type = obj.GetWidType();
                    infoModel.Name = obj.ToString();
                    // PageName is the current page here even if obj sits on another page; the page
                    // overload below corrects this.
                    infoModel.PageName = currentPage.ToString();
                    infoModel.GroupName = strGroupName;
                    infoModel.AttrName = strAttrName;
                    // Access comes from the control itself, so every attribute of one control gets
                    // the same value.
                    infoModel.Access = obj.Basic_Com.Access;
                    infoModel.DataType = t;
                    infoModel.CrossPageFlag = false;
                    list.Add(infoModel);
                }
            }

            return list;

        }

        /// <summary>
        /// Reuses the current-page result and then relabels every entry with the given page and
        /// CrossPageFlag true, so the attribute set matches that of a local control.
        /// </summary>
        public List<ControlScriptInfoModel> GetAllAttrInfo(ControlBasic obj, BELMEZAPageUIList page)
        {
            List<ControlScriptInfoModel> list = GetAllAttrInfo(obj);
            for (int i = 0; i < list.Count; i++)
            {
                list[i].PageName = page.ToString();
                list[i].CrossPageFlag = true;
            }
            return list;

        }

        /// <summary>
        /// Finds the first attribute, in any group, whose display name splits into exactly two word
        /// runs where the second equals attrName. Returns null when no group has such an attribute.
        /// </summary>
        public ControlScriptInfoModel GetAttrInfo(ControlBasic obj, string attrName)
        {
            List<ControlScriptInfoModel> list = new List<ControlScriptInfoModel>();
            string strGroupName = string.Empty;
            string strAttrName = string.Empty;

            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(obj);

            for (int i = 0; i < properties.Count; i++)
            {
                PropertyDescriptor pd = properties[i];
                if (!pd.IsBrowsable)
                    continue;
                strGroupName = pd.DisplayName;

                object oType = pd.GetValue(obj);

                PropertyDescriptorCollection properChildties = pd.GetChildProperties();

                if (oType is IRefreshAttributes)
                {
                    (oType as IRefreshAttributes).RefreshAttributesVisible();
                }

                for (int j = 0; j < properChildties.Count; j++)
                {
                    PropertyDescriptor pdChild = properChildties[j];
                    if (!pdChild.IsBrowsable)
                        continue;
                    Type t = pdChild.PropertyType;
                    AttributeCollection atrcol = pdChild.Attributes;
                    if (!pdChild.IsBrowsable)
                    {
                        continue;
                    }
                    strAttrName = pdChild.DisplayName;

                    // Example: the display name "[Size] Width" yields the runs Size and Width, so
                    // it matches attrName "Width". A name with one run or with three runs is
                    // skipped.
                    MatchCollection collection = this.GetPropertyName(strAttrName);
                    if (collection.Count != 2)
                        continue;

                    if (collection[1].ToString() != attrName)
                        continue;

                    ControlScriptInfoModel infoModel = new ControlScriptInfoModel();
                    infoModel.Type = obj.GetWidType();
                    infoModel.Name = obj.ToString();
                    infoModel.PageName = currentPage.ToString();
                    infoModel.GroupName = strGroupName;
                    infoModel.AttrName = strAttrName;
                    infoModel.Access = obj.Basic_Com.Access;
                    infoModel.DataType = t;
                    infoModel.CrossPageFlag = false;
                    return infoModel;
                }
            }

            return null;

        }

        /// <summary>
        /// 获取当前控件的属性值
        /// </summary>
        public ControlScriptInfoModel GetAttrInfo(ControlBasic obj, string groupName, string attrName)
        {
            // Works like the two-argument lookup, but the group must match too: its display name
            // must split into exactly two word runs with the second equal to groupName. Groups
            // that fail this test are not opened.
            List<ControlScriptInfoModel> list = new List<ControlScriptInfoModel>();
            string strGroupName = string.Empty;
            string strAttrName = string.Empty;

            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(obj);

            for (int i = 0; i < properties.Count; i++)
            {
                PropertyDescriptor pd = properties[i];
                if (!pd.IsBrowsable)
                    continue;
                strGroupName = pd.DisplayName;

                // The group test runs before the property value is read, so groups that don't
                // match cost no GetValue call.
                MatchCollection groupCollection = this.GetPropertyName(pd.DisplayName);
                if (groupCollection.Count != 2)
                    continue;

                if (groupCollection[1].ToString() != groupName)
                    continue;

                object oType = pd.GetValue(obj);

                PropertyDescriptorCollection properChildties = pd.GetChildProperties();

                if (oType is IRefreshAttributes)
                {
                    (oType as IRefreshAttributes).RefreshAttributesVisible();
                }

                for (int j = 0; j < properChildties.Count; j++)
                {
                    PropertyDescriptor pdChild = properChildties[j];
                    if (!pdChild.IsBrowsable)
                        continue;
                    Type t = pdChild.PropertyType;
                    AttributeCollection atrcol = pdChild.Attributes;
                    if (!pdChild.IsBrowsable)
                    {
                        continue;
                    }
                    strAttrName = pdChild.DisplayName;

                    MatchCollection collection = this.GetPropertyName(strAttrName);
                    if (collection.Count != 2)
                        continue;

                    if (collection[1].ToString() != attrName)
                        continue;

                    ControlScriptInfoModel infoModel = new ControlScriptInfoModel();
                    infoModel.Type = obj.GetWidType();
                    infoModel.Name = obj.ToString();
                    infoModel.PageName = currentPage.ToString();
                    infoModel.GroupName = strGroupName;
                    infoModel.AttrName = strAttrName;
                    infoModel.Access = obj.Basic_Com.Access;
                    infoModel.DataType = t;
                    infoModel.CrossPageFlag = false;
                    return infoModel;
                }
            }

            return null;

        }

        /// <summary>
        /// 获取跨页的属性訊息
        /// </summary>
        public ControlScriptInfoModel GetAttrInfo_CrossPage(ControlBasic obj, string pageName, string attrName)
        {
            // Matches like the two-argument GetAttrInfo, but labels the result with the given page
            // name and CrossPageFlag true instead of the current page.
            List<ControlScriptInfoModel> list = new List<ControlScriptInfoModel>();
            string strGroupName = string.Empty;
            string strAttrName = string.Empty;

            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(obj);

            for (int i = 0; i < properties.Count; i++)
            {
                PropertyDescriptor pd = properties[i];
                if (!pd.IsBrowsable)
                    continue;
                strGroupName = pd.DisplayName;

                object oType = pd.GetValue(obj);

                PropertyDescriptorCollection properChildties = pd.GetChildProperties();

                if (oType is IRefreshAttributes)
                {
                    (oType as IRefreshAttributes).RefreshAttributesVisible();
                }

                for (int j = 0; j < properChildties.Count; j++)
                {
                    PropertyDescriptor pdChild = properChildties[j];
                    if (!pdChild.IsBrowsable)
                        continue;
                    Type t = pdChild.PropertyType;
                    AttributeCollection atrcol = pdChild.Attributes;
                    if (!pdChild.IsBrowsable)
                    {
                        continue;
                    }
                    strAttrName = pdChild.DisplayName;

                    MatchCollection collection = this.GetPropertyName(strAttrName);
                    if (collection.Count != 2)
                        continue;

                    if (collection[1].ToString() != attrName)
                        continue;

                    ControlScriptInfoModel infoModel = new ControlScriptInfoModel();
                    infoModel.Type = obj.GetWidType();
                    infoModel.Name = obj.ToString();
                    infoModel.PageName = pageName;
                    infoModel.GroupName = strGroupName;
                    infoModel.AttrName = strAttrName;
                    infoModel.Access = obj.Basic_Com.Access;
                    infoModel.DataType = t;
                    infoModel.CrossPageFlag = true;
                    return infoModel;
                }
            }

            return null;

        }

        /// <summary>
        /// 獲取其他頁面的控件的属性
        /// </summary>
        public ControlScriptInfoModel GetAttrInfo_CrossPage(ControlBasic obj, string pageName, string groupName, string attrName)
        {
            // Matches both group and attribute as in the three-argument GetAttrInfo, and labels
            // the result as cross-page under pageName.
            List<ControlScriptInfoModel> list = new List<ControlScriptInfoModel>();
            string strGroupName = string.Empty;
            string strAttrName = string.Empty;

            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(obj);

            for (int i = 0; i < properties.Count; i++)
            {
                PropertyDescriptor pd = properties[i];
                if (!pd.IsBrowsable)
                    continue;
                strGroupName = pd.DisplayName;

                MatchCollection groupCollection = this.GetPropertyName(pd.DisplayName);
                if (groupCollection.Count != 2)
                    continue;

                if (groupCollection[1].ToString() != groupName)
                    continue;

                object oType = pd.GetValue(obj);

                PropertyDescriptorCollection properChildties = pd.GetChildProperties();

                if (oType is IRefreshAttributes)
                {
                    (oType as IRefreshAttributes).RefreshAttributesVisible();
                }

                for (int j = 0; j < properChildties.Count; j++)
                {
                    PropertyDescriptor pdChild = properChildties[j];
                    if (!pdChild.IsBrowsable)
                        continue;
                    Type t = pdChild.PropertyType;
                    AttributeCollection atrcol = pdChild.Attributes;
                    if (!pdChild.IsBrowsable)
                    {
                        continue;
                    }
                    strAttrName = pdChild.DisplayName;

                    MatchCollection collection = this.GetPropertyName(strAttrName);
                    if (collection.Count != 2)
                        continue;

                    if (collection[1].ToString() != attrName)
                        continue;

                    ControlScriptInfoModel infoModel = new ControlScriptInfoModel();
                    infoModel.Type = obj.GetWidType();
                    infoModel.Name = obj.ToString();
                    infoModel.PageName = pageName.ToString();
                    infoModel.GroupName = strGroupName;
                    infoModel.AttrName = strAttrName;
                    infoModel.Access = obj.Basic_Com.Access;
                    infoModel.DataType = t;
                    infoModel.CrossPageFlag = true;
                    return infoModel;
                }
            }

            return null;

        }

        /// <summary>
        /// Splits a display name into runs of word characters, with spaces and punctuation acting
        /// as separators. Because .NET's \w also covers Unicode letters, runs of CJK characters
        /// count as words. A new Regex is built on each call.
        /// </summary>
        MatchCollection GetPropertyName(string name)
        {
            Regex r = new Regex(@"(\w+)");
            MatchCollection m = r.Matches(name);

            return m;
        }

        /// <summary>
        /// One entry per browsable top-level setting, named by its display name and typed by its
        /// declared type.
        /// </summary>
        public List<SysParModel> GetSysPar(HmiSystemConfigEdit obj)
        {
            // Only one level deep: child properties are not turned into entries, so each entry
            // describes a whole setting.
            List<SysParModel> list = new List<SysParModel>();
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(obj);
            string strGroupName = string.Empty;
             

            for (int i = 0; i < properties.Count; i++)
            {
                PropertyDescriptor pd = properties[i];
                if (!pd.IsBrowsable)
                    continue;
                // Unlike GetSysParModel, no two-word check is made here, so every browsable
                // setting is listed under its full display name.
                strGroupName = pd.DisplayName;


                object oType = pd.GetValue(obj);

                PropertyDescriptorCollection properChildties = pd.GetChildProperties();
                SysParModel model = new SysParModel();
                model.ParName = strGroupName;
                model.DataType = pd.PropertyType;
                list.Add(model);

            }
            return list;
        }
        public List<SysParModel> GetSysLocalPar(HmiSystemLocal obj)
        {
            // Builds the same one-level listing as GetSysPar, for the local settings object.
            List<SysParModel> list = new List<SysParModel>();
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(obj);
            string strGroupName = string.Empty;


            for (int i = 0; i < properties.Count; i++)
            {
                PropertyDescriptor pd = properties[i];
                if (!pd.IsBrowsable)
                    continue;
                strGroupName = pd.DisplayName;


                object oType = pd.GetValue(obj);

                PropertyDescriptorCollection properChildties = pd.GetChildProperties();
                SysParModel model = new SysParModel();
                model.ParName = strGroupName;
                model.DataType = pd.PropertyType;
                list.Add(model);

            }
            return list;
        }

        public SysParModel GetSysParModel(string script)
        {
            // The script must have exactly two dot-separated parts, as in "X.Y"; any other count
            // returns null. Only the second part is compared, and the first is not checked.
            string[] array = script.Split('.');
            if (array.Length != 2)
                return null;
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(sys);
            string strGroupName = string.Empty;


            for (int i = 0; i < properties.Count; i++)
            {
                PropertyDescriptor pd = properties[i];
                if (!pd.IsBrowsable)
                    continue;
                strGroupName = pd.DisplayName;
                // A setting matches when its display name has exactly two word runs and the second
                // equals the script's second part. The first such setting is returned.
                MatchCollection collection = this.GetPropertyName(strGroupName);

                if (collection.Count != 2)
                    continue;

                if (collection[1].ToString() != array[1])
                    continue;
                SysParModel model = new SysParModel();
                // ParName keeps the full display name, not just the matched word run.
                model.ParName = strGroupName;
                // DataType is the setting's declared type, so a null setting has one too.
                model.DataType = pd.PropertyType;
                return model;

            }
            return null;
        }

        /// <summary>
        /// 拆分二级属性
        /// </summary>
        public ControlScriptInfoModel GetAttrInfo(string str)
        {
            // Accepted forms when the first part is not a page name: "Control.Attr" or
            // "Control.Group.Attr" on the current page. For another page: "Page.Control.Attr" or
            // "Page.Control.Group.Attr". Any other part count returns null, as does a control name
            // that is not found.
            string[] array = str.Split('.');
            if (array.Length == 0)
                return null;
            ControlBasic b = null;
            // The first part is tried as a page name first; only if no page has that name is it
            // treated as a control on the current page.
            BELMEZAPageUIList tempPageUIList = pageList.GetPageOfName(array[0]);
            if (tempPageUIList != null)//在页面的条件下
            {
                if (tempPageUIList == currentPage)//还是当前页面
                {
                    b = tempPageUIList.GetControlOfName(array[0]);
                    if (b == null)
                        return null;
                    if(array.Length==2)
                        return this.GetAttrInfo(b, array[1]);
                    else if(array.Length==3)
                        return this.GetAttrInfo(b, array[1], array[2]);
                }
                else
                {

                    // Another page, so the second part names the control. Example:
                    // "Page2.Lamp1.Width" has three parts, so Lamp1 is looked up on Page2 and
                    // Width is matched as its attribute, with the result marked cross-page.
                    if (array.Length == 3)
                    {
                        b = tempPageUIList.GetControlOfName(array[1]);
                          
                        if (b == null)
                            return null;
                        return this.GetAttrInfo_CrossPage(b, tempPageUIList.ToString(), array[2]);

                    }
                    else if (array.Length == 4)
                    {
                        b = tempPageUIList.GetControlOfName(array[1]);
                        if (b == null)
                            return null;
                        return this.GetAttrInfo_CrossPage(b, tempPageUIList.ToString(), array[2], array[3]);
                    }
                }
            }
            else
            {
                // The first part is not a page name, so it is taken as a control on the current
                // page.
                if (array.Length == 2)
                {
                    b = currentPage.GetControlOfName(array[0]);
                    if (b == null)
                        return null;
                    return this.GetAttrInfo(b, array[1]);
                }
                else if (array.Length == 3)
                {
                    b = currentPage.GetControlOfName(array[0]);
                    if (b == null)
                        return null;
                    return this.GetAttrInfo(b, array[1], array[2]);
                }
            }

            // Reached for any unsupported part count, including a single part with no dot.
            return null;




        }

        /// <summary>
        /// 根據 groupInfo模型返回所有屬性值情况
        /// </summary>
        public List<ControlAttrModel> GetControlAttr(ControlAttrGroupInfo groupInfo)
        {
            // Returns the group's own list, not a copy, and turns an empty list into null so
            // callers need only one check.
            if (groupInfo.attrModels == null || groupInfo.attrModels.Count() == 0)
            {
                return null;
            }
            return groupInfo.attrModels;

        }

        public List<ControlAttrGroupInfo> GetGrouInfos(ControlScriptInfo controlScriptInfo)
        {
            // Picks the attribute builder for the control's type by the type's integer value and
            // runs it on the Par stored in the entry.
            ControlBasicAttr basicAttr = controlAttrInfo.gAttrDelegates[(int)controlScriptInfo.type](controlScriptInfo.par);
            return basicAttr.attrGroups;
        }

        public List<ControlScriptInfo> GetControlsScript(wid_type type)
        {
            // Returns the live list, which changes the next time InitControlScriptInfo or
            // ClearInfo runs.
            return infos[(int)type];
        }
    }
}
