/*
 * Builds, on request, the ordered list of attribute rows that describes one kind of control, so
 * that a control's settings can be shown and edited by label and key. The constructor first fills
 * shared row lists (identity, coordinates, text styles, load and transition settings) and a
 * delegate table whose slot number picks the builder for a control kind. Each builder starts a
 * fresh list, copies shared rows in with AddRange, adds rows chosen by the parameter's bgType or
 * Par2 value, and wraps the list in a ControlBasicAttr tagged with a wid_type. Every label is read
 * from ControlAttrName.hashtable when its row is created, so shared rows keep the labels present
 * at construction time. Several builders are not placed in the delegate table and are reached only
 * by direct calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ATKControl;
using ATKControl.ATKLanguage.ControlAttributesName;
using ATKControl.ATKControlAttrStruct;
using BELMEZAControl.BELMEZAControlAttrStruct;
namespace RenroNo.RenroNoModel.BELMEZAControlAttrInfo
{
    /// <summary>
    /// Holds the attribute layouts for every control kind together with the builders that assemble
    /// them. One instance carries the shared row lists made by its constructor. Builders read those
    /// lists on each call and never modify them; each call returns a newly created list, so adding
    /// to or removing from a returned layout leaves the fields and later results unchanged.
    /// </summary>
    public class ControlAttrInfo
    {
        /// <summary>
        /// Signature that every slot of gAttrDelegates must match: one ControlScriptParameter in,
        /// one ControlBasicAttr out. Builders with a second wid_type argument, such as GetKbUser
        /// and GetRtc, or with a ControlScriptInfo parameter, such as GetKBEng, do not fit this
        /// signature, so they cannot be stored in the table and must be called directly.
        /// </summary>
        public delegate ControlBasicAttr GetAttrDelegate(ControlScriptParameter par);
        /// <summary>
        /// Dispatch table indexed by control kind number. The constructor fills slots 0 to 22, 25
        /// and 26 and leaves every other slot of the 134 null, so invoking an empty slot throws
        /// NullReferenceException. Example: gAttrDelegates[12](par) runs GetTextAttr and returns a
        /// TXT layout whose background group depends on par.bgType.
        /// </summary>
        public GetAttrDelegate[] gAttrDelegates;
        /// <summary>
        /// No method in this class writes this field, so after construction it is null until other
        /// code assigns it.
        /// </summary>
        public ControlBasicAttr pageAttr;
        /// <summary>
        /// Identity and opacity rows shared by most visible controls: name as a String row, then
        /// type, id, pub and opa as Value rows, with only opa flagged false. Builders read this
        /// list each time they run, so adding to it after construction changes every later result
        /// built from it.
        /// </summary>
        public List<ControlAttrGroupInfo> basic;
        /// <summary>
        /// Four coordinate rows keyed x, y, w and h, all flagged false. Every builder that uses
        /// this list appends it directly after the identity rows, so coordinates always sit at the
        /// same offset within those layouts: offset 5 after basic and offset 3 after pageBasic.
        /// </summary>
        public List<ControlAttrGroupInfo> position;
        public List<ControlAttrGroupInfo> bg;
        /// <summary>
        /// A single nested row keyed txt holding six sub-rows: size, font, alx, aly, color and
        /// color2, with only size flagged true. GetBtnAttr, GetBtnLockAttr and GetTextScrollAttr
        /// each append it as one group, so the result gains one entry, not six.
        /// </summary>
        public List<ControlAttrGroupInfo> txt;
        /// <summary>
        /// Variant of txt that drops color2 and adds wrap, row and col, giving eight sub-rows with
        /// size still the only one flagged true; only GetTextAttr appends it.
        /// </summary>
        public List<ControlAttrGroupInfo> txt2;
        /// <summary>
        /// The same sub-rows as txt2 without size, seven in all and every one flagged false; the
        /// integer and decimal text builders append it in place of a caption row.
        /// </summary>
        public List<ControlAttrGroupInfo> txt3;
        /// <summary>
        /// One nested row keyed load with three Value sub-rows flagged false. Most visual builders
        /// append it; the plain text, list, checkbox-free and non-visual kinds such as timer,
        /// variable, touch and screen do not.
        /// </summary>
        public List<ControlAttrGroupInfo> load;
        /// <summary>
        /// One nested row whose key is the capitalised string Trans, unlike the lower-case keys
        /// used elsewhere, holding type, time, mode and val sub-rows. Only the two button builders
        /// append it.
        /// </summary>
        public List<ControlAttrGroupInfo> trans;

        /// <summary>
        /// Name, type and id rows without pub and opa, with the same labels, keys and flags as the
        /// first three rows of basic. It is the base for the page and for kinds that carry no
        /// opacity row: audio, video, timer, variable, touch and screen.
        /// </summary>
        public List<ControlAttrGroupInfo> pageBasic;
        /// <summary>
        /// Sized to 134 like gAttrDelegates so one index can address both. The constructor creates
        /// the array but leaves every entry null, and no method in this class fills it.
        /// </summary>
        public ControlBasicAttr[] controlsAttr;
        /// <summary>
        /// Registers the builders and then creates the shared lists. Assigning a delegate only
        /// stores a method reference and does not run the builder, so registering before the lists
        /// exist is harmless; by the time the constructor returns, both the table and the lists are
        /// in place for any caller.
        /// </summary>
        public ControlAttrInfo()
        {
            // Indices here are control kind numbers chosen by callers; an index below 0 or above
            // 133 throws IndexOutOfRangeException before any builder runs.
            gAttrDelegates = new GetAttrDelegate[134];
            // Slot 0 builds the page layout; slots 1 to 22 follow in order, each holding one
            // builder method converted to GetAttrDelegate.
            gAttrDelegates[0] = GetPageAttr;
            gAttrDelegates[1] = GetBtnAttr;
            gAttrDelegates[2] = GetBtnLockAttr;
            gAttrDelegates[3] = GetCheckBoxAttr;
            gAttrDelegates[4] = GetSwitchAttr;
            gAttrDelegates[5] = GetSliderAttr;
            gAttrDelegates[6] = GetBarAttr;
            gAttrDelegates[7] = GetGaugeAttr;
            gAttrDelegates[8] = GetChartAttr;
            // Slots 8 and 9 share GetChartAttr, so both produce an identical CHART layout; the
            // builder receives only par and cannot tell which slot invoked it.
            gAttrDelegates[9] = GetChartAttr;
            gAttrDelegates[10] = GetAudioAttr;
            gAttrDelegates[11] = GetVideoAttr;
            gAttrDelegates[12] = GetTextAttr;
            gAttrDelegates[13] = GetTextScrollAttr;
            gAttrDelegates[14] = GetTextNumAttr;
            gAttrDelegates[15] = GetTextDecAttr;
            gAttrDelegates[16] = GetTextSlider;
            gAttrDelegates[17] = GetListAttr;
            // Slot 18 reuses GetBarAttr, the same builder as slot 6, so its result is tagged BAR
            // as well.
            gAttrDelegates[18] = GetBarAttr;
            gAttrDelegates[19] = GetPictureAttr;
            gAttrDelegates[20] = GetRollerAttr;
            gAttrDelegates[21] = GetTimerAttr;
            gAttrDelegates[22] = GetValAttr;
            // Slots 23 and 24 are skipped and stay null; the touch and screen builders sit at 25
            // and 26.
            gAttrDelegates[25] = GetTouchAttr;
            gAttrDelegates[26] = GetScreen;
            // Labels are read from the language table once, here. If a key is missing or maps to
            // something other than a string, the as string cast yields null and the row carries a
            // null label instead of throwing.
            basic = new List<ControlAttrGroupInfo>()
            {
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_Name"] as string,"name",AttrValueType.String,true),
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_Type"] as string,"type",AttrValueType.Value,true),
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_ID"] as string,"id",AttrValueType.Value,true),
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_Pub"] as string,"pub",AttrValueType.Value,true),
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_Opa"] as string,"opa",AttrValueType.Value,false),
            };
            // Each coordinate label is resolved once during construction and never re-read, so
            // changing the language table later does not reach these rows.
            position = new List<ControlAttrGroupInfo>()
            {
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Coord_X"] as string,"x",AttrValueType.Value,false),
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Coord_Y"] as string,"y",AttrValueType.Value,false),
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Coord_W"] as string,"w",AttrValueType.Value,false),
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Coord_H"] as string,"h",AttrValueType.Value,false),
            };
            
            // The sub-rows are ControlAttrModel entries inside a single ControlAttrGroupInfo,
            // which is why a builder adds this whole style block with one AddRange of a
            // one-element list.
            txt = new List<ControlAttrGroupInfo>()
            {
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt"] as string,"txt",new List<ControlAttrModel>()
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Size"] as string,"size",AttrValueType.Value,true),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Font"] as string,"font",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Alx"] as string,"alx",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Aly"] as string,"aly",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Color"] as string,"color",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Color2"] as string,"color2",AttrValueType.Value,false),
                })
            };
            txt2 = new List<ControlAttrGroupInfo>()
            {
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt"] as string,"txt",new List<ControlAttrModel>()
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Size"] as string,"size",AttrValueType.Value,true),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Font"] as string,"font",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Alx"] as string,"alx",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Aly"] as string,"aly",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Color"] as string,"color",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Wrap"] as string,"wrap",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Row"] as string,"row",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Col"] as string,"col",AttrValueType.Value,false),
                })
            };
            txt3 = new List<ControlAttrGroupInfo>()
            {
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt"] as string,"txt",new List<ControlAttrModel>()
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Font"] as string,"font",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Alx"] as string,"alx",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Aly"] as string,"aly",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Color"] as string,"color",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Wrap"] as string,"wrap",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Row"] as string,"row",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Col"] as string,"col",AttrValueType.Value,false),
                })
            };
            // Labels and keys are paired as written: Load_Mode with key type, Load_Time with key
            // time, and Load_Type with key mode.
            load = new List<ControlAttrGroupInfo>()
            {
                 new ControlAttrGroupInfo(ControlAttrName.hashtable["Load"] as string,"load",new List<ControlAttrModel>()
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Load_Mode"] as string,"type",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Load_Time"] as string,"time",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Load_Type"] as string,"mode",AttrValueType.Value,false),
                })
            };
            trans = new List<ControlAttrGroupInfo>()
            {
                 new ControlAttrGroupInfo(ControlAttrName.hashtable["Trans"] as string,"Trans",new List<ControlAttrModel>()
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Trans_Type"] as string,"type",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Trans_Time"] as string,"time",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Trans_Mode"] as string,"mode",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Trans_Val"] as string,"val",AttrValueType.Value,false),
                })
            };
            // Mirrors the first three rows of basic exactly, so layouts built on either list begin
            // with the same name, type and id rows.
            pageBasic = new List<ControlAttrGroupInfo>()
            {
                 new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_Name"] as string,"name",AttrValueType.String,true),
                 new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_Type"] as string,"type",AttrValueType.Value,true),
                 new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_ID"] as string,"id",AttrValueType.Value,true),
            };
            controlsAttr = new ControlBasicAttr[134];
        }
         /// <summary>
         /// Builds the page layout: pageBasic, position, a background group chosen by bgType, the
         /// shared load group, and then four rows keyed tid, bid, lid and rid. With bgType 0 the
         /// result has 3 + 4 + 1 + 1 + 4 = 13 groups. Unlike most control builders, no bgType value
         /// drops the background group.
         /// </summary>
         public ControlBasicAttr GetPageAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(pageBasic);
            attrGroups.AddRange(position);
            // bgType 0 gives a background of type plus color; every other value, including
            // negative ones, takes the else branch with type plus pic.
            if (par.bgType == 0)
            {
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Color"] as string,"color",AttrValueType.Value,false),
                }));
            }
            else
            {
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic"] as string,"pic",AttrValueType.Value,false),
                }));
            }

            // Load follows the background here, the same position most control builders use for
            // it.
            attrGroups.AddRange(load);
            // These four rows are created on every call instead of being kept in a field, so their
            // labels reflect the language table at call time, whereas the shared rows keep the
            // labels read at construction.
            attrGroups.AddRange(new List<ControlAttrGroupInfo>()
            {
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Page_Tid"] as string,"tid",AttrValueType.Value,false),
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Page_Bid"] as string,"bid",AttrValueType.Value,false),
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Page_Lid"] as string,"lid",AttrValueType.Value,false),
                new ControlAttrGroupInfo(ControlAttrName.hashtable["Page_Rid"] as string,"rid",AttrValueType.Value,false),
            });
            // The type and groups are assigned through fields after a parameterless construction
            // here; the timer and later builders pass them to a two-argument constructor instead.
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.PAGE;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// Builds a button layout in a fixed order: identity, coordinates, background, the caption
        /// row, the txt style group, load, trans, and finally the radius row. With bgType 0 that is
        /// 5 + 4 + 1 + 1 + 1 + 1 + 1 + 1 = 15 groups, and every bgType value yields the same count
        /// because each branch adds exactly one background group.
        /// </summary>
        public ControlBasicAttr GetBtnAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();

            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);

            // bgType 0 lists color2 before color, the reverse of GetBtnLockAttr; bgType 1 gives
            // pic and pic2; any other value falls to the else branch and keeps only the type
            // sub-row.
            if (par.bgType==0)
            {
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Color2"] as string,"color2",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Color"] as string,"color",AttrValueType.Value,false),
                }));
            }
            else if (par.bgType==1)
            {
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic"] as string,"pic",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic2"] as string,"pic2",AttrValueType.Value,false),
                }));
            }
            else
            {
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                }));
            }
            // The caption is a top-level String row keyed txt, separate from the nested txt style
            // group added next, so the result holds two entries keyed txt: one flat and one
            // nested.
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Value"] as string, "txt", AttrValueType.String, false));
            attrGroups.AddRange(txt);
            attrGroups.AddRange(load);
            attrGroups.AddRange(trans);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Btn_Radius"] as string, "rad", AttrValueType.Value, false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.BUTTON;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// Uses the same building blocks as GetBtnAttr but in a different order, with load moved
        /// ahead of the caption, and adds a final val row after radius. With bgType 1 the count is
        /// 5 + 4 + 1 + 1 + 1 + 1 + 1 + 1 + 1 = 16 groups, one more than the plain button because of
        /// val.
        /// </summary>
        public ControlBasicAttr GetBtnLockAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);

            if (par.bgType == 0)
            {
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Color"] as string,"color",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Color2"] as string,"color2",AttrValueType.Value,false),
                }));
            }
            else if (par.bgType == 1)
            {
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic"] as string,"pic",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic2"] as string,"pic2",AttrValueType.Value,false),
                }));
            }
            else
            {
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                }));
            }
            // Load comes before the caption here, whereas GetBtnAttr adds it after the txt group;
            // code that reads groups by position must account for both orders.
            attrGroups.AddRange(load);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Value"] as string, "txt", AttrValueType.String, false));
            attrGroups.AddRange(txt);
            attrGroups.AddRange(trans);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Btn_Radius"] as string, "rad", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Btn_Lock_Val"] as string, "val", AttrValueType.Value, false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.BUTTON_LOCK;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// The check box layout does not read par: identity, coordinates, a fixed two-colour
        /// background group, load, then a style row keyed sharp and a checked-state row keyed val,
        /// giving 13 groups for any input.
        /// </summary>
        public ControlBasicAttr GetCheckBoxAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            // The labels come from Cb_Bg_Color and Cb_Fg_Color while the keys stay color and
            // color2, the same keys other builders use inside their background groups, and there
            // is no type sub-row.
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Cb_Bg_Color"] as string,"color",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Cb_Fg_Color"] as string,"color2",AttrValueType.Value,false),
                }));
            attrGroups.AddRange(load);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Cb_Style"] as string,"sharp",AttrValueType.Value,false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Cb_Checked"] as string,"val",AttrValueType.Value,false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.CHECKBOX;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// The switch layout also does not read par. It adds two colour groups, one keyed bg and
        /// one keyed fg, each with color and color2 sub-rows, then load, val and size, for 14
        /// groups in every case.
        /// </summary>
        public ControlBasicAttr GetSwitchAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Switch_Bg0"] as string, "bg", new List<ControlAttrModel>
             {
                 new ControlAttrModel(ControlAttrName.hashtable["Switch_Color1"] as string,"color",AttrValueType.Value,false),
                 new ControlAttrModel(ControlAttrName.hashtable["Switch_Color2"] as string,"color2",AttrValueType.Value,false),
             }));
            // Both groups reuse the Switch_Color1 and Switch_Color2 sub-row labels, so only the
            // group labels, Switch_Bg0 and Switch_Bg2, and the keys bg and fg distinguish them.
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Switch_Bg2"] as string, "fg", new List<ControlAttrModel>
             {
                 new ControlAttrModel(ControlAttrName.hashtable["Switch_Color1"] as string,"color",AttrValueType.Value,false),
                 new ControlAttrModel(ControlAttrName.hashtable["Switch_Color2"] as string,"color2",AttrValueType.Value,false),
             }));
            attrGroups.AddRange(load);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Switch_Val"] as string, "val", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Switch_Size"] as string,"size",AttrValueType.Value,false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.SWITCH;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// Slider layout: identity, coordinates, a background group only for bgType 0 or 1, load,
        /// and eight slider rows keyed val, min, max, dir, kshape, kw, bgw and rad. bgType 0 yields
        /// 5 + 4 + 1 + 1 + 8 = 19 groups; bgType 2, or any other value, has no matching branch, so
        /// no background group is added and the count drops to 18.
        /// </summary>
        public ControlBasicAttr GetSliderAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            // The colour branch uses slider-specific labels for all four sub-rows, while the
            // picture branch takes its type label from the generic Bg_Type entry and the three
            // pictures from Slider_Bg_Pic entries.
            if (par.bgType==0)
            {
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Slider_Bg_Type"] as string,"type",AttrValueType.Value,true),
                    new ControlAttrModel(ControlAttrName.hashtable["Slider_Bg_Color"] as string,"color",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Slider_Bg_Color2"] as string,"color2",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Slider_Bg_Color3"] as string,"color3",AttrValueType.Value,false),
                }));
            }
            else if (par.bgType==1)
            {
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                    new ControlAttrModel(ControlAttrName.hashtable["Slider_Bg_Pic"] as string,"pic",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Slider_Bg_Pic2"] as string,"pic2",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Slider_Bg_Pic3"] as string,"pic3",AttrValueType.Value,false),
                }));
            }
            // Load always follows the optional background, so when no background group is added it
            // comes directly after the coordinate rows.
            attrGroups.AddRange(load);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Slider_Val"] as string, "val", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Slider_Min"] as string,"min",AttrValueType.Value,false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Slider_Max"] as string, "max", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Slider_Dir"] as string, "dir", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Slider_Kshape"] as string, "kshape", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Slider_Size"] as string,"kw",AttrValueType.Value,false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Slider_Bgw"] as string,"bgw",AttrValueType.Value,false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Slider_Radius"] as string,"rad",AttrValueType.Value,false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.SLIDER;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// Bar layout, registered at slots 6 and 18. bgType 0 adds a group keyed bg with two
        /// colours, bgType 1 adds one keyed fg with two pictures, and other values add none; then
        /// load, val, dir and rad follow. bgType 1 gives 5 + 4 + 1 + 1 + 3 = 14 groups, with the
        /// picture sub-rows found under fg rather than bg. Here the type sub-row is flagged false,
        /// unlike in the button builders.
        /// </summary>
        public ControlBasicAttr GetBarAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            if (par.bgType==0)
            {
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Bar_Bg_Type"] as string,"type",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Bar_Bg_Color"] as string,"color",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Bar_Bg_Color2"] as string,"color2",AttrValueType.Value,false),
                }));
            }
            else if (par.bgType==1)
            {
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "fg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Bar_Bg_Type"] as string,"type",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Bar_Bg_Pic"] as string,"pic",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Bar_Bg_Pic2"] as string,"pic2",AttrValueType.Value,false),
                }));
            }
            attrGroups.AddRange(load);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bar_Val"] as string, "val", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bar_Dir"] as string, "dir", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bar_Rad"] as string, "rad", AttrValueType.Value, false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.BAR;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// The gauge layout chooses rows by two parameters: bgType picks the background group and
        /// Par2 picks the value rows. bgType 0 adds a group keyed bg with color, 1 adds a group
        /// keyed fg with pic, and any other value adds a group keyed fg holding only the type
        /// sub-row, so some background group is present in every case.
        /// </summary>
        public ControlBasicAttr GetGaugeAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            if (par.bgType==0)
            {
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Color"] as string,"color",AttrValueType.Value,false),
                }));
            }
            else if (par.bgType==1)
            {
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "fg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic"] as string,"pic",AttrValueType.Value,false),
                }));
            }
            else
            {
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "fg", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,false),
                }));
            }
            attrGroups.AddRange(load);
            // Par2 0 adds six rows ending with pic, x and y; Par2 1 swaps pic for color and
            // appends rofs for seven rows; any other value adds none. With bgType 0 and Par2 1 the
            // count is 5 + 4 + 1 + 1 + 7 = 18. The x and y keys here repeat the coordinate keys,
            // so those results hold two rows keyed x and two keyed y.
            switch (par.Par2)
            {
                case 0:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Guage_Val"] as string, "val", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Guage_Start"] as string, "start", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Guage_Type"] as string, "type", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Guage_Pic"] as string, "pic", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Guage_Px"] as string, "x", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Guage_Py"] as string, "y", AttrValueType.Value, false));
                    break;
                case 1:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Guage_Val"] as string, "val", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Guage_Start"] as string, "start", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Guage_Type"] as string, "type", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Guage_Color"] as string, "color", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Guage_Px"] as string, "x", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Guage_Py"] as string, "y", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Guage_Rofs"] as string, "rofs", AttrValueType.Value, false));
                    break;
            }
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.GAUGE;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// Chart layout, shared by slots 8 and 9: a background group only for bgType 0 or 1, then
        /// load and seventeen top-level rows keyed ch, color1 to color4, wid, hor, ver, gcolor,
        /// gtype, gopa, dir, xnum, ymin, ymax, xzoom and yzoom. bgType 0 gives 5 + 4 + 1 + 1 + 17 =
        /// 28 groups; bgType 2 gives 27.
        /// </summary>
        public ControlBasicAttr GetChartAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            // The switch has no default case, so an unmatched bgType skips the background group
            // instead of failing.
            switch (par.bgType)
            {
                case 0:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,false),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Color"] as string,"color",AttrValueType.Value,false),
                    }));
                    break;
                case 1:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,false),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic"] as string,"pic",AttrValueType.Value,false),
                    }));
                    break;
            }
            // The chart rows are flat rather than nested, so each becomes its own entry in the
            // result and can be found without descending into a group.
            attrGroups.AddRange(load);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_Ch"] as string, "ch", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_Ch_Color1"] as string, "color1", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_Ch_Color2"] as string, "color2", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_Ch_Color3"] as string, "color3", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_Ch_Color4"] as string, "color4", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_Ch_Width"] as string, "wid", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_Hor_Div"] as string, "hor", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_Ver_Div"] as string, "ver", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_GColor"] as string, "gcolor", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_GType"] as string, "gtype", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_GOpa"] as string, "gopa", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_Dir"] as string, "dir", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_Xnum"] as string, "xnum", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_Ymin"] as string, "ymin", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_YMax"] as string, "ymax", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_XZoom"] as string, "xzoom", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Chart_YZoom"] as string, "yzoom", AttrValueType.Value, false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.CHART;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// QR code layout with a fixed two-colour background, load, and rows keyed str, size, show
        /// and pic; str is the only String-typed value row and size is flagged true. It gives 15
        /// groups for any par. The constructor does not place it in gAttrDelegates, so only direct
        /// calls reach it.
        /// </summary>
        public ControlBasicAttr GetQrcodeAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
            {
                new ControlAttrModel(ControlAttrName.hashtable["Qrcode_Bg_Color1"] as string,"color",AttrValueType.Value,false),
                new ControlAttrModel(ControlAttrName.hashtable["Qrcode_Bg_Color2"] as string,"color2",AttrValueType.Value,false),
            }));
            attrGroups.AddRange(load);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Qrcode_Str"] as string, "str", AttrValueType.String, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Qrcode_Size"] as string,"size", AttrValueType.Value, true));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Qrcode_Show"] as string,"show", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Qrcode_Pic"] as string,"pic", AttrValueType.Value, false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.QRCODE;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// The audio layout has no coordinate rows: pageBasic plus source rows chosen by Par2. Par2
        /// 0 adds seven rows including path and size, giving 10 groups; Par2 1 replaces path and
        /// size with num, giving 9; any other value leaves only the three identity rows.
        /// </summary>
        public ControlBasicAttr GetAudioAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(pageBasic);
            switch (par.Par2)
            {
                case 0:
                    // The source row key is the string form, the same spelling used in the other
                    // branch and in GetVideoAttr.
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_From"] as string, "form", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Path"] as string, "path", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Size"] as string, "size", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Play"] as string, "play", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Loop"] as string, "loop", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Time"] as string, "time", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Atime"] as string, "atime", AttrValueType.Value, true));
                    break;
                case 1:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_From"] as string, "form", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Num"] as string, "num", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Play"] as string, "play", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Loop"] as string, "loop", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Time"] as string, "time", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Atime"] as string, "atime", AttrValueType.Value, true));
                    break;
            }
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.AUDIO;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// The video layout borrows the audio labels for its seven media rows and, unlike audio,
        /// includes position. It does not read par and always has 3 + 4 + 7 = 14 groups, with the
        /// same media rows as the Par2 0 audio layout.
        /// </summary>
        public ControlBasicAttr GetVideoAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(pageBasic);
            attrGroups.AddRange(position);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_From"] as string, "form", AttrValueType.Value, true));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Path"] as string, "path", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Size"] as string, "size", AttrValueType.Value, true));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Play"] as string, "play", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Loop"] as string, "loop", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Time"] as string, "time", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Audio_Atime"] as string, "atime", AttrValueType.Value, true));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.VIDEO;
            attr.attrGroups = attrGroups;
            return attr;
        }
       
        /// <summary>
        /// Plain text layout: identity, coordinates, a background group for bgType 0, 1 or 2, the
        /// caption row, the txt2 style group with wrapping rows, and rows keyed kb and pw. It adds
        /// no load group. bgType 1 gives 5 + 4 + 1 + 1 + 1 + 2 = 14 groups.
        /// </summary>
        public ControlBasicAttr GetTextAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            // Case 2 keeps only the type sub-row; a value above 2 matches no case, drops the
            // background group and gives 13 groups.
            switch (par.bgType)
            {
                case 0:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Color"] as string,"color",AttrValueType.Value,false),
                    }));
                    break;
                case 1:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic"] as string,"pic",AttrValueType.Value,false),
                    }));
                    break;
                case 2:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                   {
                       new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                   }));
                    break;

            }
            // The caption is a String row placed just before its style group, the same pairing the
            // button builders use with txt.
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Value"] as string, "txt", AttrValueType.String, false));
            attrGroups.AddRange(txt2);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_KB"] as string, "kb", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_PW"] as string, "pw", AttrValueType.Value, false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.TXT;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// Scrolling text layout with the same three background cases as the plain text builder,
        /// then load, the caption row, the txt style group and four scrolling rows keyed kb, dir,
        /// speed and en. bgType 0 gives 5 + 4 + 1 + 1 + 1 + 1 + 4 = 17 groups; a bgType above 2
        /// gives 16.
        /// </summary>
        public ControlBasicAttr GetTextScrollAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            switch (par.bgType)
            {
                case 0:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Color"] as string,"color",AttrValueType.Value,false),
                    }));
                    break;
                case 1:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic"] as string,"pic",AttrValueType.Value,false),
                    }));
                    break;
                case 2:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                   {
                       new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                   }));
                    break;

            }
            attrGroups.AddRange(load);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Value"] as string, "txt", AttrValueType.String, false));
            attrGroups.AddRange(txt);
            // The keyboard row here takes its label from Txt_Scroll_KB rather than Txt_KB, though
            // both builders key it kb.
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Scroll_KB"] as string, "kb", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Scroll_Dir"] as string, "dir", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Scroll_Speed"] as string, "speed", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Scroll_En"] as string, "en", AttrValueType.Value, false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.TXT_SCROLL;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// Integer text layout: background by bgType, load, the txt3 style group without a size
        /// sub-row, then rows keyed val, fmt, len and kb. There is no caption row. bgType 2 gives 5
        /// + 4 + 1 + 1 + 1 + 4 = 16 groups.
        /// </summary>
        public ControlBasicAttr GetTextNumAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            switch (par.bgType)
            {
                case 0:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Color"] as string,"color",AttrValueType.Value,false),
                    }));
                    break;
                case 1:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic"] as string,"pic",AttrValueType.Value,false),
                    }));
                    break;
                case 2:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                   {
                       new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                   }));
                    break;

            }
            attrGroups.AddRange(load);
            attrGroups.AddRange(txt3);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Num_Val"] as string, "val", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Num_Fmt"] as string, "fmt", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Num_Len"] as string, "len", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Num_Kb"] as string, "kb", AttrValueType.Value, false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.TXT_NUMBER;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// Decimal text layout built like GetTextNumAttr but with three value rows, val, len and
        /// kb, and no fmt row; bgType 0 gives 15 groups and a bgType above 2 gives 14.
        /// </summary>
        public ControlBasicAttr GetTextDecAttr(ControlScriptParameter par)
        {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            switch (par.bgType)
            {
                case 0:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Color"] as string,"color",AttrValueType.Value,false),
                    }));
                    break;
                case 1:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic"] as string,"pic",AttrValueType.Value,false),
                    }));
                    break;
                case 2:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                   {
                       new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                   }));
                    break;

            }
            attrGroups.AddRange(load);
            attrGroups.AddRange(txt3);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Float_Val"] as string, "val", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Float_Len"] as string, "len", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Float_Kb"] as string, "kb", AttrValueType.Value, false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.TXT_FLOAT;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// Sits in the slot for type 16. It builds roller-style rows.
        /// </summary>
        public ControlBasicAttr GetTextSlider(ControlScriptParameter par)
        {
            // The result is tagged TXT_SLIDER and holds background by bgType, load, a nested txt
            // group, and six top-level rows keyed val, str, show, color, space and mode. bgType 0
            // gives 5 + 4 + 1 + 1 + 1 + 6 = 18 groups; a bgType above 2 gives 17.
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            switch (par.bgType)
            {
                case 0:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Color"] as string,"color",AttrValueType.Value,false),
                    }));
                    break;
                case 1:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic"] as string,"pic",AttrValueType.Value,false),
                    }));
                    break;
                case 2:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                   {
                       new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                   }));
                    break;

            }
            attrGroups.AddRange(load);
            // Unlike the shared txt group, this one begins with the caption as a Value sub-row
            // flagged true and carries no alignment sub-rows.
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt"] as string, "txt", new List<ControlAttrModel>
            {
                new ControlAttrModel(ControlAttrName.hashtable["Txt_Value"] as string,"txt",AttrValueType.Value,true),
                new ControlAttrModel(ControlAttrName.hashtable["Txt_Size"] as string,"size",AttrValueType.Value,false),
                new ControlAttrModel(ControlAttrName.hashtable["Txt_Font"] as string,"font",AttrValueType.Value,false),
                new ControlAttrModel(ControlAttrName.hashtable["Txt_Color"] as string,"color",AttrValueType.Value,false),
                new ControlAttrModel(ControlAttrName.hashtable["Txt_Color2"] as string,"color2",AttrValueType.Value,false),
                new ControlAttrModel(ControlAttrName.hashtable["Txt_Size"] as string,"size",AttrValueType.Value,false),
            }));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Roller_Val"] as string, "val", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Roller_Str"] as string, "str", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Roller_Show"] as string, "show", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Roller_Color"] as string, "color", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Roller_Space"] as string, "space", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Roller_Mode"] as string, "mode", AttrValueType.Value, false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.TXT_SLIDER;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// List layout: identity, coordinates, a two-colour or two-picture background for bgType 0
        /// or 1 only, a nested txt group led by the caption, then rows keyed val, str, show, color
        /// and hid. It adds no load group. bgType 0 gives 5 + 4 + 1 + 1 + 5 = 16 groups, and bgType
        /// 2 gives 15.
        /// </summary>
        public ControlBasicAttr GetListAttr(ControlScriptParameter par) {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            switch (par.bgType)
            {
                case 0:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Color"] as string,"color",AttrValueType.Value,false),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Color2"] as string,"color2",AttrValueType.Value,false),
                    }));
                    break;
                case 1:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic"] as string,"pic",AttrValueType.Value,false),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic2"] as string,"pic2",AttrValueType.Value,false),
                    }));
                    break;
            }
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt"] as string, "txt", new List<ControlAttrModel>
                {
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Value"] as string,"txt",AttrValueType.Value,true),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Size"] as string,"size",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Font"] as string,"font",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Color"] as string,"color",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Color2"] as string,"color2",AttrValueType.Value,false),
                }));
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_List_Val"] as string, "val", AttrValueType.Value, false));
                // The str row reuses the Txt_Value label, so it shows the same label as the
                // caption sub-row inside the txt group while carrying a different key.
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Value"] as string, "str", AttrValueType.Value, false));
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_List_Show"] as string, "show", AttrValueType.Value, false));
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_List_Color"] as string, "color", AttrValueType.Value, false));
                attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_List_Hid"] as string, "hid", AttrValueType.Value, false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.LIST;
            attr.attrGroups = attrGroups;
            return attr;
        }
        public ControlBasicAttr GetScrollBar(ControlScriptParameter par)
        {
            return null;
        }
        /// <summary>
        /// The picture layout does not read par and has no background group: identity, coordinates,
        /// load, then rows keyed mode and pic, 12 groups in all.
        /// </summary>
        public ControlBasicAttr GetPictureAttr(ControlScriptParameter par) {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            attrGroups.AddRange(load);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Pic_Mode"] as string, "mode", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Pic_Id"] as string, "pic", AttrValueType.Value, false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.PICTURE;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// Built like GetTextSlider except that the color2 sub-row in the nested txt group takes
        /// the Txt_Roller_SelColor label and the result is tagged ROLLER. bgType 1 gives 18 groups;
        /// bgType 3 gives 17.
        /// </summary>
        public ControlBasicAttr GetRollerAttr(ControlScriptParameter par) {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            switch (par.bgType)
            {
                case 0:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Color"] as string,"color",AttrValueType.Value,false),
                    }));
                    break;
                case 1:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic"] as string,"pic",AttrValueType.Value,false),
                    }));
                    break;
                case 2:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                   {
                       new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                   }));
                    break;

            }
            attrGroups.AddRange(load);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt"] as string, "txt", new List<ControlAttrModel>
            {
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Value"] as string,"txt",AttrValueType.Value,true),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Size"] as string,"size",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Font"] as string,"font",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Color"] as string,"color",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Roller_SelColor"] as string,"color2",AttrValueType.Value,false),
                    new ControlAttrModel(ControlAttrName.hashtable["Txt_Size"] as string,"size",AttrValueType.Value,false),
            }));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Roller_Val"] as string, "val", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Roller_Str"] as string, "str", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Roller_Show"] as string, "show", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Roller_Color"] as string, "color", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Roller_Space"] as string, "space", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Roller_Mode"] as string, "mode", AttrValueType.Value, false));
            ControlBasicAttr attr = new ControlBasicAttr();
            attr.type = wid_type.ROLLER;
            attr.attrGroups = attrGroups;
            return attr;
        }
        /// <summary>
        /// The timer layout does not read par: the three identity rows plus rows keyed time, mode
        /// and en, six groups, returned through the two-argument ControlBasicAttr constructor.
        /// </summary>
        public ControlBasicAttr GetTimerAttr(ControlScriptParameter par) {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(pageBasic);
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Timer_Time"] as string, "time", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Tiemr_Mode"] as string, "mode", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Timer_En"] as string, "en", AttrValueType.Value, false));
            return new ControlBasicAttr(
                wid_type.TIMER,
                attrGroups);
        }
        /// <summary>
        /// Variable layout with no coordinates: bgType 0 adds type, txt and size rows for 6 groups,
        /// bgType 1 adds type and val for 5, and any other value leaves only the three identity
        /// rows. Both branches add a row keyed type, so a matched result holds two rows keyed type,
        /// one from pageBasic and one from the switch.
        /// </summary>
        public ControlBasicAttr GetValAttr(ControlScriptParameter par) {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(pageBasic);
            switch (par.bgType)
            {
                case 0:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Val_Type"] as string, "type", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Val_Txt"] as string, "txt", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Val_Size"] as string, "size", AttrValueType.Value, false));
                    break;
                case 1:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Val_Type"] as string, "type", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Val_Val"] as string, "val", AttrValueType.Value, false));
                    break;
            }
            return new ControlBasicAttr(
                wid_type.VAR,
                attrGroups);
        }
        /// <summary>
        /// The touch area layout holds identity and coordinates only, seven groups, with no
        /// background, load or style rows, whatever par contains.
        /// </summary>
        public ControlBasicAttr GetTouchAttr(ControlScriptParameter par) {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(pageBasic);
            attrGroups.AddRange(position);
            return new ControlBasicAttr(
                wid_type.TOUCH,
                attrGroups);
        }
        /// <summary>
        /// Screen layout: identity, coordinates and a background group for bgType 0, 1 or 2, giving
        /// eight groups, or seven when bgType falls outside that range.
        /// </summary>
        public ControlBasicAttr GetScreen(ControlScriptParameter par) {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(pageBasic);
            attrGroups.AddRange(position);
            switch (par.bgType)
            {
                case 0:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Color"] as string,"color",AttrValueType.Value,false),
                    }));
                    break;
                case 1:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Pic"] as string,"pic",AttrValueType.Value,false),
                    }));
                    break;
                case 2:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                   {
                       new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                   }));
                    break;

            }
            return new ControlBasicAttr(
                wid_type.SCREEN,
                attrGroups);
        }
        /// <summary>
        /// Number keypad layout built row by row instead of from the shared lists, so its flags
        /// differ: name is a Value row rather than String, and w and h are flagged true where
        /// position flags them false. It gives eight groups, does not read par, and is not in the
        /// delegate table.
        /// </summary>
        public ControlBasicAttr GetKbNum(ControlScriptParameter par) {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            #region 按键设置
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_Name"] as string, "name", AttrValueType.Value, true));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_Type"] as string, "type", AttrValueType.Value, true));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_ID"] as string, "id", AttrValueType.Value, true));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Coord_X"] as string, "x", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Coord_Y"] as string, "y", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Coord_W"] as string, "w", AttrValueType.Value, true));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Coord_H"] as string, "h", AttrValueType.Value, true));
         
            // Font is flagged true here, whereas GetKbFUll and GetKBEng flag it false.
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Font"] as string, "font", AttrValueType.Value, true));

            #endregion
            return new ControlBasicAttr(
                wid_type.KBNUM,
                attrGroups);
        }
        /// <summary>
        /// Full keyboard layout with only name, type, id and font rows, four groups, no
        /// coordinates, and par not read.
        /// </summary>
        public ControlBasicAttr GetKbFUll(ControlScriptParameter par) {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_Name"] as string, "name", AttrValueType.Value, true));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_Type"] as string, "type", AttrValueType.Value, true));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_ID"] as string, "id", AttrValueType.Value, true));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Font"] as string, "font", AttrValueType.Value, false));
            return new ControlBasicAttr(
                wid_type.KBFULL,
                attrGroups);
        }
        /// <summary>
        /// Keyboard layout whose wid_type comes from the caller, so one builder can produce results
        /// for several keyboard kinds. It adds seven identity and coordinate rows, then a
        /// background group for bgType 0, 1 or 2, giving eight groups, or seven for other values.
        /// </summary>
        public ControlBasicAttr GetKbUser(ControlScriptParameter par,wid_type type) {

            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            // These seven labels and the picture sub-row label below are fixed literals rather
            // than language-table lookups, so they stay the same whatever
            // ControlAttrName.hashtable holds.
            attrGroups.Add(new ControlAttrGroupInfo("控件名字", "name", AttrValueType.Value, true));
            attrGroups.Add(new ControlAttrGroupInfo("控件类型", "type", AttrValueType.Value, true));
            attrGroups.Add(new ControlAttrGroupInfo("控件序号", "id", AttrValueType.Value, true));
            attrGroups.Add(new ControlAttrGroupInfo("横坐标", "x", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo("纵坐标", "y", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo("宽度", "w", AttrValueType.Value, false));
            attrGroups.Add(new ControlAttrGroupInfo("高度", "h", AttrValueType.Value, false));
            switch (par.bgType)
            {
                case 0:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Color"] as string,"color",AttrValueType.Value,false),
                    }));
                    break;
                case 1:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                    {
                         new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                         new ControlAttrModel("默认图片","pic",AttrValueType.Value,false),
                    }));
                    break;
                case 2:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Bg"] as string, "bg", new List<ControlAttrModel>
                   {
                       new ControlAttrModel(ControlAttrName.hashtable["Bg_Type"] as string,"type",AttrValueType.Value,true),
                   }));
                    break;

            }
            return new ControlBasicAttr(
                type,
                attrGroups);
        }
        /// <summary>
        /// Takes a ControlScriptInfo rather than a ControlScriptParameter and does not read it. It
        /// returns the same four rows as GetKbFUll with the same labels and flags, also tagged
        /// KBFULL.
        /// </summary>
        public ControlBasicAttr GetKBEng(ControlScriptInfo par) {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            #region 按键设置
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_Name"] as string, "name", AttrValueType.Value, true));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_Type"] as string, "type", AttrValueType.Value, true));
            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Basic_ID"] as string, "id", AttrValueType.Value, true));

            attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["Txt_Font"] as string, "font", AttrValueType.Value, false));

            #endregion
            return new ControlBasicAttr(
                wid_type.KBFULL,
                attrGroups);
        }
        /// <summary>
        /// Clock layout: identity, coordinates and load, then format, text, font and colour rows
        /// chosen by bgType. The result is tagged wid_type.RTC.
        /// </summary>
        public ControlBasicAttr GetRtc(ControlScriptParameter par, wid_type type) {
            List<ControlAttrGroupInfo> attrGroups = new List<ControlAttrGroupInfo>();
            attrGroups.AddRange(basic);
            attrGroups.AddRange(position);
            attrGroups.AddRange(load);
            // bgType 0 to 3 add the same fmt, font and color rows, giving 13 groups; 4 to 6 insert
            // a str row after fmt, giving 14; 7 adds sec, mode and state, giving 16; any other
            // value adds none and leaves 10.
            switch (par.bgType)
            {
                case 0:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Fmt"] as string, "fmt", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Font"] as string, "font", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Color"] as string, "color", AttrValueType.Value, false));
                    break;
                case 1:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Fmt"] as string, "fmt", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Font"] as string, "font", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Color"] as string, "color", AttrValueType.Value, false));
                    break;
                case 2:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Fmt"] as string, "fmt", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Font"] as string, "font", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Color"] as string, "color", AttrValueType.Value, false));
                    break;
                case 3:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Fmt"] as string, "fmt", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Font"] as string, "font", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Color"] as string, "color", AttrValueType.Value, false));
                    break;
                case 4:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Fmt"] as string, "fmt", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Str"] as string, "str", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Font"] as string, "font", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Color"] as string, "color", AttrValueType.Value, false));
                    break;
                case 5:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Fmt"] as string, "fmt", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Str"] as string, "str", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Font"] as string, "font", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Color"] as string, "color", AttrValueType.Value, false));
                    break;
                case 6:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Fmt"] as string, "fmt", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Str"] as string, "str", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Font"] as string, "font", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Color"] as string, "color", AttrValueType.Value, false));
                    break;
                // Case 7 has no str row; its sec, mode and state rows sit between fmt and font.
                case 7:
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Fmt"] as string, "fmt", AttrValueType.Value, true));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_SEC"] as string, "sec", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Mode"] as string, "mode", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_State"] as string, "state", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Font"] as string, "font", AttrValueType.Value, false));
                    attrGroups.Add(new ControlAttrGroupInfo(ControlAttrName.hashtable["RTC_Color"] as string, "color", AttrValueType.Value, false));
                    break;
            }
            return new ControlBasicAttr(
                wid_type.RTC,
                attrGroups);
        }
    }
}
