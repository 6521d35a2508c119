/*
 * Drives a hero portrait button built from named child parts: CacheChildSprites (run by
 * Initialize) looks the parts up once, and later methods work on those cached references. The
 * SetPortrait overloads and ShowIndexedPortrait first reapply portrait_scale_ through
 * __nf4078feff3099697b696ac32, which sizes and places each part. They then funnel into set_avatar,
 * which picks the avatar sprite from the sprite collections and fills the class, face, label and
 * status parts from the ids passed in. RefreshPortrait passes fixed flags to every part and is the
 * fallback for null input. The flags set by SetCompact, SetLocked and SetDimmed are read by
 * set_avatar and the scale method, so they have to be set before the portrait is drawn.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using Core;

[System.Serializable]
public class DFHeroPortrait : DFButton2
{
		private JText label_avatar_name_;
		private JSprite sprite_avatar_;
		private JSprite sprite_face_;
		private JSprite sprite_status_bg_;
		private JSprite sprite_class_;
		private JSprite sprite_frame_;
		private JSprite sprite_border_;
		private JSlicedSprite plate_action_;
		private JAnimatedSprite sprite_selected_;
		/// <summary>
		/// Last scale passed to __nf4078feff3099697b696ac32. The SetPortrait overloads,
		/// RefreshPortrait, SetCompact and SetFrame(bool) pass it back in, so assigning it directly
		/// only shows after one of those runs.
		/// </summary>
		public float portrait_scale_;
		/// <summary>
		/// Set by SetCompact. When true, set_avatar gives the name label and status background
		/// their alternate flag, and the scale method uses the second layout for the class sprite.
		/// </summary>
		private bool place_head_near_top_;
		/// <summary>
		/// Set by SetLocked. When true, set_avatar skips choosing a class sprite and gives
		/// sprite_class_ its alternate flag.
		/// </summary>
		private bool disableStatus;
		/// <summary>
		/// Set by SetDimmed and read only by set_avatar, where it sends the face sprite down its
		/// alternate branch.
		/// </summary>
		private bool disableHealthbar;
		private JSlicedSprite healthbar_;
		/// <summary>
		/// Looked up under healthbar_ rather than under the portrait, so both stay null when
		/// healthbar_ is absent; LayoutEdges reads them only inside its healthbar_ check.
		/// </summary>
		private JSlicedSprite heathbar_bright_;
		private JSlicedSprite healthbar_dark_;
	
		/// <summary>
		/// Initializes a new instance of the <see cref="DFHeroPortrait"/> class.
		/// </summary>
		
		public DFHeroPortrait()
		{
			// The starting scale is a fixed constant until the scale method or a caller replaces
			// it.
			portrait_scale_ = AssemblyLoader.ccv(125818);
		}
		
		/// <summary>
		/// Looks each part up by name through __nf2b7ac36c085b4414e994c3a. A part that is not found
		/// stays null and the later checks skip it, while a found object of another type throws at
		/// the hard cast before the as.
		/// </summary>
		public override void CacheChildSprites()
		{
			base.CacheChildSprites();
			this.sprite_avatar_ = (((JSprite)(this.__nf2b7ac36c085b4414e994c3a((ScriptLoader.cda(1820)))) as JSprite));
			this.sprite_face_ = (((JSprite)(this.__nf2b7ac36c085b4414e994c3a((ScriptLoader.cda(162745)))) as JSprite));
			this.sprite_class_ = (((JSprite)(this.__nf2b7ac36c085b4414e994c3a((ScriptLoader.cda(100454)))) as JSprite));
			this.sprite_status_bg_ = (((JSprite)(this.__nf2b7ac36c085b4414e994c3a((ScriptLoader.cda(162756)))) as JSprite));
			this.sprite_frame_ = (((JSprite)(this.__nf2b7ac36c085b4414e994c3a((ScriptLoader.cda(19545)))) as JSprite));
			this.sprite_border_ = (((JSprite)(this.__nf2b7ac36c085b4414e994c3a((ScriptLoader.cda(104890)))) as JSprite));
			this.label_avatar_name_ = (((JText)(this.__nf2b7ac36c085b4414e994c3a((ScriptLoader.cda(162773)))) as JText));
			this.plate_action_ = (((JSlicedSprite)(this.__nf2b7ac36c085b4414e994c3a((ScriptLoader.cda(162790)))) as JSlicedSprite));
			this.healthbar_ = (((JSlicedSprite)(this.__nf2b7ac36c085b4414e994c3a((ScriptLoader.cda(162803)))) as JSlicedSprite));
			// The two bar fills are searched inside the bar itself, so this lookup depends on
			// healthbar_ having just been set.
			if (this.healthbar_)
			{
				this.heathbar_bright_ = (((JSlicedSprite)(((JObject)(((JObject)(this.healthbar_)).__nf2b7ac36c085b4414e994c3a((ScriptLoader.cda(8258)))))) as JSlicedSprite));
				this.healthbar_dark_ = (((JSlicedSprite)(((JObject)(((JObject)(this.healthbar_)).__nf2b7ac36c085b4414e994c3a((ScriptLoader.cda(162834)))))) as JSlicedSprite));
			}
			this.sprite_selected_ = (((JAnimatedSprite)(((JObject)(this.__nf2b7ac36c085b4414e994c3a((ScriptLoader.cda(158006)))))) as JAnimatedSprite));
		}
		
		/// <summary>
		/// Fills the cached fields; sprite_avatar_ is dereferenced without a check elsewhere, so it
		/// must be found here before any portrait call.
		/// </summary>
		public override void Initialize()
		{
			CacheChildSprites();
		}

		public virtual void RefreshPortrait()
		{
			// Reapplying the stored scale lays every part out again before the flags below are
			// set.
			this.__nf4078feff3099697b696ac32((this.portrait_scale_));
			// This is the same sprite name set_avatar uses when the collections or the hero record
			// are missing.
			sprite_avatar_.TrySetSprite(AnimationLibrary.GetInstance().__nab897fbdedfa502b2d839b6a(), ScriptLoader.cda(162847));
			// Each existing part gets its own constant flag through __naa885d1d2fc9879a4af1d726,
			// which overwrites what SetOverlayVisible, SetBorderVisible and SetAnimated set
			// earlier.
			if (sprite_face_)
			{
				((JObject)(((JSprite)(this.sprite_face_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125262) != 0);
			}
			if (label_avatar_name_)
			{
				((JObject)(((JText)(this.label_avatar_name_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125266) != 0);
			}
			if (sprite_status_bg_)
			{
				((JObject)(((JSprite)(this.sprite_status_bg_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125270) != 0);
			}
			if (sprite_frame_)
			{
				((JObject)(((JSprite)(this.sprite_frame_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125274) != 0);
			}
			if (sprite_border_)
			{
				((JObject)(((JSprite)(this.sprite_border_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125278) != 0);
			}
			if (sprite_class_)
			{
				((JObject)(((JSprite)(this.sprite_class_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125282) != 0);
			}
			if (healthbar_)
			{
				((JObject)(((JSlicedSprite)(this.healthbar_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125286) != 0);
			}
			if (plate_action_)
			{
				((JObject)(((JSlicedSprite)(this.plate_action_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125290) != 0);
			}
			if (sprite_selected_)
			{
				((JObject)(((JAnimatedSprite)(this.sprite_selected_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125294) != 0);
			}
		}
		
		public virtual void SetFrame(bool visible)
		{
			if (sprite_frame_)
			{
				sprite_frame_.TrySetSprite(ScriptLoader.cda(162862));
				((JObject)(((JSprite)(this.sprite_frame_)))).__naa885d1d2fc9879a4af1d726(visible);
				((JObject)(((JSprite)(this.sprite_frame_)))).__n05565904fe65aa6c49626e54((new Vector2(((float)(((int)(AssemblyLoader.ccv(125298))))),((float)(((int)(AssemblyLoader.ccv(125302))))))));
				// Reapplying the scale afterwards reruns the frame's own scale and layout from
				// portrait_scale_, so the frame matches the rest of the portrait.
				this.__nf4078feff3099697b696ac32((this.portrait_scale_));
			}
		}
		
		/// <summary>
		/// Unlike the one-argument form, the caller's scale goes straight onto the frame and the
		/// portrait scale is not reapplied, so any later scale call replaces it.
		/// </summary>
		public virtual void SetFrame(bool visible, string sprite_name, Vector2 position, Vector3 scale)
		{
			if (sprite_frame_)
			{
				sprite_frame_.TrySetSprite(sprite_name);
				((JObject)(((JSprite)(this.sprite_frame_)))).__naa885d1d2fc9879a4af1d726(visible);
				((JObject)(((JSprite)(this.sprite_frame_)))).__n05565904fe65aa6c49626e54(position);
				sprite_frame_.SetScale(scale);
			}
		}
		
		/// <summary>
		/// Only plate_action_ is touched, and RefreshPortrait replaces the value with its own
		/// constant, so call this after it.
		/// </summary>
		public override void SetOverlayVisible(bool visible)
		{
			if (plate_action_)
			{
				((JObject)(((JSlicedSprite)(this.plate_action_)))).__naa885d1d2fc9879a4af1d726(visible);
			}
		}
		
		public virtual void LayoutEdges(float positive_ratio, float negative_ratio)
		{
			if (healthbar_)
			{
				((JObject)(((JSlicedSprite)(this.healthbar_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125306) != 0);
				// The x of the bar's value from __nabaf3907d9d8ae0f0abff3e5 is the full length
				// that both fills are measured against.
				float max_width_and_height_ = ((JObject)(((JSlicedSprite)(this.healthbar_)))).__nabaf3907d9d8ae0f0abff3e5().x;
				// Each ratio gets an upper check, then a lower check. A failing ratio is replaced
				// by a fixed value, so the widths below never use the caller's out-of-range
				// number.
				if (!((positive_ratio <= AssemblyLoader.ccv(125310))))
				{
					positive_ratio = AssemblyLoader.ccv(125314);
				}
				if (!((negative_ratio <= AssemblyLoader.ccv(125318))))
				{
					negative_ratio = AssemblyLoader.ccv(125322);
				}
				if (!((positive_ratio >= AssemblyLoader.ccv(125326))))
				{
					positive_ratio = AssemblyLoader.ccv(125330);
				}
				if (!((negative_ratio >= AssemblyLoader.ccv(125334))))
				{
					negative_ratio = AssemblyLoader.ccv(125338);
				}
				// Each fill's width is the bar width less its own z from
				// __n37421fb83261f3ac6e20752a times a constant, scaled by the clamped ratio; for
				// example, a ratio of one half gives half of that remaining width.
				float hb_positiveW_ = ((max_width_and_height_ - ((((JObject)(((JSlicedSprite)(this.heathbar_bright_)))).__n37421fb83261f3ac6e20752a().z) * AssemblyLoader.ccv(125342)))) * ((float)(positive_ratio));
				float hb_negativeW_ = ((max_width_and_height_ - ((((JObject)(((JSlicedSprite)(this.healthbar_dark_)))).__n37421fb83261f3ac6e20752a().z) * AssemblyLoader.ccv(125346)))) * ((float)(negative_ratio));
				float min_width_height = AssemblyLoader.ccv(125350);
				// A ratio at or below the threshold sends the bright fill to its alternate flag
				// and leaves its rect untouched. Above it, the width is floored at
				// min_width_height and written into the rect's z, with x reset.
				if (!((positive_ratio <= AssemblyLoader.ccv(125358))))
				{
					if (!((hb_positiveW_ >= min_width_height)))
					{
						hb_positiveW_ = ((float)(min_width_height));
					}
					// The rect is read, changed in x and z only, and written back, so its y and w
					// keep their current values.
					Vector4 bright_rect = ((JObject)(((JSlicedSprite)(this.heathbar_bright_)))).__n91f2c23bfd965fd6fbf8c7b3();
					bright_rect.x = AssemblyLoader.ccv(125362);
					bright_rect.z = hb_positiveW_;
					((JObject)(((JSlicedSprite)(this.heathbar_bright_)))).__n0ce3940bebf2b22a5d2108ec(bright_rect);
					((JObject)(((JSlicedSprite)(this.heathbar_bright_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125366) != 0);
				} else
				{
					((JObject)(((JSlicedSprite)(this.heathbar_bright_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125370) != 0);
				}
				// The dark fill follows the same rule with its own constants, independently of the
				// bright one.
				if (!((negative_ratio <= AssemblyLoader.ccv(125374))))
				{
					// The dark width is floored at min_width_height, so a small negative ratio
					// still leaves a visible sliver.
					if (!((hb_negativeW_ >= min_width_height)))
					{
						hb_negativeW_ = ((float)(min_width_height));
					}
					Vector4 dark_rect = ((JObject)(((JSlicedSprite)(this.healthbar_dark_)))).__n91f2c23bfd965fd6fbf8c7b3();
					dark_rect.x = AssemblyLoader.ccv(125378);
					dark_rect.z = hb_negativeW_;
					((JObject)(((JSlicedSprite)(this.healthbar_dark_)))).__n0ce3940bebf2b22a5d2108ec(dark_rect);
					((JObject)(((JSlicedSprite)(this.healthbar_dark_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125382) != 0);
				} else
				{
					((JObject)(((JSlicedSprite)(this.healthbar_dark_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125386) != 0);
				}
			}
		}
		
		public virtual void SetBorderVisible(bool visible)
		{
			if (sprite_border_)
			{
				((JObject)(((JSprite)(this.sprite_border_)))).__naa885d1d2fc9879a4af1d726(visible);
			}
		}
		
		/// <summary>
		/// Passes the same set name that set_avatar tests for, so the avatar always takes that
		/// method's fixed-sprite branch. hero_id and constant level, class and face ids drive the
		/// other parts.
		/// </summary>
		public virtual void ShowIndexedPortrait(int hero_id)
		{
			this.__nf4078feff3099697b696ac32((this.portrait_scale_));
			this.set_avatar((ScriptLoader.cda(122523)), hero_id, AssemblyLoader.ccv(125390), AssemblyLoader.ccv(125394), AssemblyLoader.ccv(125398));
		}
		
		/// <summary>
		/// Resets all parts through RefreshPortrait. With append true, it then replaces the avatar
		/// with a second library sprite; with false, the avatar keeps the sprite RefreshPortrait
		/// set.
		/// </summary>
		public virtual void __nce7a174d9ddf1d6697bcee2a(bool @append)
		{
			this.RefreshPortrait();
			if (@append)
			{
				sprite_avatar_.TrySetSprite(AnimationLibrary.GetInstance().__nab897fbdedfa502b2d839b6a(), ScriptLoader.cda(162895));
			}
		}
		
		/// <summary>
		/// Fills the avatar first, then the class, face, label, status background, bar and
		/// selection parts in turn. Every part after the avatar is guarded by a null check, so a
		/// missing part is skipped.
		/// </summary>
		private void set_avatar(string avatar_set_name, int hero_id, int hero_level, int hero_class_id, int hero_face_id)
		{
			ItemRecord2 hero = GameDataCache.GetInstance().__nbd4fc42a21f1f860a1030e6e(avatar_set_name);
			tk2dSpriteCollectionData[] spriteCollections = AnimationLibrary.GetInstance().__n873003201bf934ec46e1bb3e();
			// The first branch needs a missing collection list or hero record and a name other
			// than the special one. The special name goes to the second branch whatever the
			// lookups return, so reaching the final else means both lookups succeeded.
			if ((RuntimeServices.op_Equality((System.Array)spriteCollections, (System.Array)(null)) || RuntimeServices.EqualityOperator(hero, (null))) && !((avatar_set_name == ScriptLoader.cda(122523))))
			{
				sprite_avatar_.TrySetSprite(AnimationLibrary.GetInstance().__nab897fbdedfa502b2d839b6a(), ScriptLoader.cda(162847));
			} else if (avatar_set_name == ScriptLoader.cda(122523))
			{
				sprite_avatar_.TrySetSprite(AnimationLibrary.GetInstance().__nab897fbdedfa502b2d839b6a(), ScriptLoader.cda(162930));
			} else
			{
				bool found = AssemblyLoader.ccv(125402) != 0;
				// Collections are searched in order, and the first one holding a definition for
				// the hero's sprite name wins. Null or destroyed entries are passed over by the
				// UnityEngine.Object comparison.
				for (int i = AssemblyLoader.ccv(125406); i < spriteCollections.Length; i += AssemblyLoader.ccv(125414))
				{
					if (RuntimeServices.ToBool(((UnityEngine.Object)(spriteCollections[i])) == null) == false) if (spriteCollections[i].GetSpriteDefinition(hero.__n2d88972e9536ba54deed37db()) != null)
					{
						sprite_avatar_.TrySetSprite(spriteCollections[i], hero.__n2d88972e9536ba54deed37db());
						found = AssemblyLoader.ccv(125410) != 0;
						break;
					}
				}
				// No collection had the sprite, so the avatar falls back to the same sprite the
				// special name uses.
				if (!(found))
				{
					sprite_avatar_.TrySetSprite(AnimationLibrary.GetInstance().__nab897fbdedfa502b2d839b6a(), ScriptLoader.cda(162930));
				}
			}
			
			if (null != sprite_class_)
			{
				// A class sprite is chosen only when status is enabled and the hero record exists.
				// A null hero, as for an unknown set name, takes the else branch even when
				// disableStatus is false.
				if (!((this.disableStatus)) && !RuntimeServices.EqualityOperator(hero, (null)))
				{
					string hero_skin = hero.__nbeead77994cf573341ec17b5();
					// Two skin values map to fixed sprite names. Any other skin is appended to a
					// common prefix, so a new skin needs a sprite under that composed name.
					if (hero_skin == ScriptLoader.cda(11467))
					{
						sprite_class_.TrySetSprite(ScriptLoader.cda(162973));
					} else if (hero_skin == ScriptLoader.cda(11526))
					{
						sprite_class_.TrySetSprite(ScriptLoader.cda(120180));
					} else
					{
						sprite_class_.TrySetSprite(ScriptLoader.cda(20161) + hero_skin);
					}
					((JObject)(((JSprite)(this.sprite_class_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125418) != 0);
				} else
				{
					((JObject)(((JSprite)(this.sprite_class_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125422) != 0);
				}
			}
			
			if (null != sprite_face_)
			{
				if (hero_id < AssemblyLoader.ccv(125426) || this.disableHealthbar)
				{
					((JObject)(((JSprite)(this.sprite_face_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125430) != 0);
				} else
				{
					// The face name is a prefix plus hero_id shifted by a constant. When hero_id
					// reaches a second threshold and hero_face_id is above a bound, a separator
					// and the face id are appended, so for a face id f the name ends in the
					// separator followed by f.
					if (!((hero_id >= AssemblyLoader.ccv(125434))) || hero_face_id <= AssemblyLoader.ccv(125438))
					{
						sprite_face_.TrySetSprite(ScriptLoader.cda(162992) + (hero_id + AssemblyLoader.ccv(125442)));
					} else
					{
						sprite_face_.TrySetSprite(ScriptLoader.cda(162992) + (hero_id + AssemblyLoader.ccv(125446)) + ScriptLoader.cda(163033) + hero_face_id);
					}
					((JObject)(((JSprite)(this.sprite_face_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125450) != 0);
					// Sizes are read after the face sprite is set, so the offset reflects the new
					// sprite: x is the face x minus the avatar x, divided by a constant, and y is
					// a constant.
					float size_x = this.sprite_avatar_.__nbeead77994cf573341ec17b5().x;
					float size_x_l = this.sprite_face_.__nbeead77994cf573341ec17b5().x;
					((JObject)(((JSprite)(this.sprite_face_)))).__n05565904fe65aa6c49626e54(((Vector2)((((Vector2)(new Vector2(((((float)(((float)(size_x_l - size_x)) / ((float)AssemblyLoader.uiy(125454)))))),((float)(((int)(AssemblyLoader.ccv(125458))))))))))));
				}
			}
			
			if (null != label_avatar_name_)
			{
				// A label whose local z is above one constant is moved to another fixed z; lower z
				// values are left alone.
				if (this.label_avatar_name_.Cache.localPosition.z > ((float)AssemblyLoader.uiy(125462)))
				{
					Vector3 label_position = label_avatar_name_.Cache.localPosition;
					label_position.z = AssemblyLoader.uiy(125466);
					label_avatar_name_.Cache.localPosition = label_position;
				}
				// A level below the threshold, or compact mode, gives the label its alternate flag
				// and leaves its text as it was. Otherwise the text becomes a prefix plus the
				// level shifted by a constant.
				if (hero_level < AssemblyLoader.ccv(125470) || this.place_head_near_top_)
				{
					((JObject)(((JText)(this.label_avatar_name_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125474) != 0);
				} else
				{
					((JObject)(((JText)(this.label_avatar_name_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125478) != 0);
					label_avatar_name_.SetText(ScriptLoader.cda(163038) + (hero_level + AssemblyLoader.ccv(125482)));
				}
			}
			
			if (null != sprite_status_bg_)
			{
				// Class ids at or below the bound, or compact mode, skip the status sprite; a
				// larger id picks the sprite named by a prefix plus that id.
				if (hero_class_id <= AssemblyLoader.ccv(125486) || place_head_near_top_)
				{
					((JObject)(((JSprite)(this.sprite_status_bg_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125490) != 0);
				} else
				{
					((JObject)(((JSprite)(this.sprite_status_bg_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125494) != 0);
					sprite_status_bg_.TrySetSprite(ScriptLoader.cda(119844) + hero_class_id);
				}
			}
			
			// The bar and the selection always end with fixed flags here, so LayoutEdges and
			// SetAnimated have to run after each portrait change.
			if (null != healthbar_)
			{
				((JObject)(((JSlicedSprite)(this.healthbar_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125498) != 0);
			}
			if (null != sprite_selected_)
			{
				((JObject)(((JAnimatedSprite)(this.sprite_selected_)))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125502) != 0);
			}
		}
		
		/// <summary>
		/// The scale is reapplied at once because the scale method picks the class sprite's layout
		/// from place_head_near_top_. The label and status parts only change at the next
		/// set_avatar.
		/// </summary>
		public virtual void SetCompact(bool @value)
		{
			this.place_head_near_top_ = value;
			this.__nf4078feff3099697b696ac32((this.portrait_scale_));
		}
		
		/// <summary>
		/// Only stores the flag; the change shows at the next SetPortrait or ShowIndexedPortrait.
		/// </summary>
		public override void SetLocked(bool @value)
		{
			this.disableStatus = value;
		}
		
		/// <summary>
		/// Only stores the flag; the face sprite picks it up at the next set_avatar.
		/// </summary>
		public virtual void SetDimmed(bool @value)
		{
			this.disableHealthbar = value;
		}
		
		/// <summary>
		/// Looks the hero up by numeric id. An unknown id is logged and shown through
		/// ShowIndexedPortrait with a constant. A found hero is redrawn through the three-argument
		/// string overload, with a constant class id and a face id from MathUtil.Variant(hero_id).
		/// </summary>
		public virtual void SetPortrait(int hero_id)
		{
			ItemRecord2 hero = GameDataCache.GetInstance().__ndbc1b4c900ffe48d575b5da5(hero_id);
			if (RuntimeServices.EqualityOperator(hero, (null)))
			{
				UnityEngine.Debug.LogError(ScriptLoader.cda(163045) + hero_id);
				this.ShowIndexedPortrait(AssemblyLoader.ccv(125506));
			} else
			{
				this.SetPortrait(hero.__n2f0fd1e89b8de1d57292742e(), AssemblyLoader.ccv(125510), MathUtil.Variant(hero_id));
			}
		}
		
		/// <summary>
		/// A null code resets through RefreshPortrait without the scale call. An unknown code still
		/// runs set_avatar with a null set name and constant ids before logging the code. A known
		/// code passes the avatar name and the hero's own id, with constant level, class and face.
		/// </summary>
		public virtual void SetPortrait(string hero_code)
		{
			if (hero_code == (null))
			{
				this.RefreshPortrait();
				return ;
			}
			this.__nf4078feff3099697b696ac32((this.portrait_scale_));
			ItemRecord2 hero = GameDataCache.GetInstance().__nbd4fc42a21f1f860a1030e6e(hero_code);
			if (RuntimeServices.EqualityOperator(hero, (null)))
			{
				this.set_avatar(null, AssemblyLoader.ccv(125514), AssemblyLoader.ccv(125518), AssemblyLoader.ccv(125522), AssemblyLoader.ccv(125526));
				UnityEngine.Debug.LogError(ScriptLoader.cda(163120) + hero_code);
			} else
			{
				this.set_avatar((this.get_hero_avatar_name(hero)), ((int)(hero.__ne52d9c508c502347344d8c07())), AssemblyLoader.ccv(125530), AssemblyLoader.ccv(125534), AssemblyLoader.ccv(125538));
			}
		}
		
		/// <summary>
		/// Same flow as the one-argument form, but a found hero uses the caller's class and face
		/// ids; for an unknown hero they are replaced by constants.
		/// </summary>
		public virtual void SetPortrait(string hero_code, int hero_class_id, int hero_face_id)
		{
			if (hero_code == (null))
			{
				this.RefreshPortrait();
				return ;
			}
			this.__nf4078feff3099697b696ac32((this.portrait_scale_));
			ItemRecord2 hero = GameDataCache.GetInstance().__nbd4fc42a21f1f860a1030e6e(hero_code);
			if (RuntimeServices.EqualityOperator(hero, (null)))
			{
				this.set_avatar(null, AssemblyLoader.ccv(125542), AssemblyLoader.ccv(125546), AssemblyLoader.ccv(125550), AssemblyLoader.ccv(125554));
				UnityEngine.Debug.LogError(ScriptLoader.cda(163120) + hero_code);
			} else
			{
				this.set_avatar((this.get_hero_avatar_name(hero)), ((int)(hero.__ne52d9c508c502347344d8c07())), AssemblyLoader.ccv(125558), hero_class_id, hero_face_id);
			}
		}
		
		/// <summary>
		/// Returns null for a null hero and the plain name when the record's path matches a marker.
		/// Otherwise, a name longer than a threshold loses one of five known endings. sname must be
		/// non-null whenever the path does not match, since its Length is read.
		/// </summary>
		private string get_hero_avatar_name(ItemRecord2 hero)
		{
			string buttonPortrait;
			if (RuntimeServices.EqualityOperator(hero, (null)))
			{
				buttonPortrait = null;
			} else
			{
				string sname = hero.__n2f0fd1e89b8de1d57292742e();
				string path = hero.__n8f11b05da785e43e713d0377();
				if (path == ScriptLoader.cda(98949))
				{
					buttonPortrait = sname;
				} else
				{
					if (sname.Length > AssemblyLoader.ccv(125562))
					{
						// The tail compared is a fixed number of last characters, and only an
						// exact match with one of the listed endings triggers the trim.
						string fn_end = sname.Substring(((sname.Length - AssemblyLoader.ccv(125566))));
						if ((fn_end == ScriptLoader.cda(100865)) || ((fn_end == ScriptLoader.cda(100870)) || ((fn_end == ScriptLoader.cda(100875)) || ((fn_end == ScriptLoader.cda(100880)) || ((fn_end == ScriptLoader.cda(163147)))))))
						{
							buttonPortrait = sname.Substring(AssemblyLoader.ccv(125570), ((sname.Length - AssemblyLoader.ccv(125574))));
						} else
						{
							buttonPortrait = sname;
						}
					} else
					{
						buttonPortrait = sname;
					}
				}
			}
			
			return buttonPortrait;
		}
		
		/// <summary>
		/// Unlike the string overloads, the scale is reapplied before the null check, so a null
		/// record still lays the parts out again before RefreshPortrait. All ids come from the
		/// record, cast to int.
		/// </summary>
		public virtual void SetPortrait(LevelRecord model_data)
		{
			this.__nf4078feff3099697b696ac32((this.portrait_scale_));
			if (RuntimeServices.EqualityOperator(model_data, (null)))
			{
				this.RefreshPortrait();
				return ;
			}
			this.set_avatar((this.get_hero_avatar_name(model_data.__n70c756aca20fa6fa9a13a080())), ((int)(model_data.__n8f11b05da785e43e713d0377())), ((int)(model_data.__nba3f41a0f9a89d07b7bfb26e())), ((int)(model_data.__ne77b9a9ae9e30b0dbdb6f510())), ((int)(model_data.__ne6ee04203ed8830f5f46564c())));
		}
		
		/// <summary>
		/// Same as the one-argument record form, except the caller's class id replaces the
		/// record's.
		/// </summary>
		public virtual void SetPortrait(LevelRecord model_data, int class_id)
		{
			this.__nf4078feff3099697b696ac32((this.portrait_scale_));
			if (RuntimeServices.EqualityOperator(model_data, (null)))
			{
				this.RefreshPortrait();
				return ;
			}
			this.set_avatar((this.get_hero_avatar_name(model_data.__n70c756aca20fa6fa9a13a080())), ((int)(model_data.__n8f11b05da785e43e713d0377())), ((int)(model_data.__nba3f41a0f9a89d07b7bfb26e())), ((int)(class_id)), ((int)(model_data.__ne6ee04203ed8830f5f46564c())));
		}
		
		/// <summary>
		/// Both class and face come from the caller; only the avatar name, hero id and level come
		/// from the record.
		/// </summary>
		public virtual void SetPortrait(LevelRecord model_data, int class_id, int face_id)
		{
			this.__nf4078feff3099697b696ac32((this.portrait_scale_));
			if (RuntimeServices.EqualityOperator(model_data, (null)))
			{
				this.RefreshPortrait();
				return ;
			}
			this.set_avatar((this.get_hero_avatar_name(model_data.__n70c756aca20fa6fa9a13a080())), ((int)(model_data.__n8f11b05da785e43e713d0377())), ((int)(model_data.__nba3f41a0f9a89d07b7bfb26e())), ((int)(class_id)), ((int)(face_id)));
		}
		
		/// <summary>
		/// Stores new_scale, then for each existing part multiplies a fixed base scale by it and
		/// passes a Vector4 to __n9883f0e5243f679c63323ba7, whose later components are scaled as
		/// well. It ends by sizing the button itself. With a new_scale of 2, each base scale vector
		/// doubles.
		/// </summary>
		public override void __nf4078feff3099697b696ac32(float new_scale)
		{
			this.portrait_scale_ = new_scale;
			sprite_avatar_.SetScale((((Vector3)(new Vector3(((float)(AssemblyLoader.ccv(125578))),((float)(AssemblyLoader.ccv(125582))),((float)(AssemblyLoader.ccv(125586))))))*(new_scale)));
			((JObject)(((JSprite)(this.sprite_avatar_)))).__n9883f0e5243f679c63323ba7((new Vector4(((float)(AssemblyLoader.ccv(125590))),((float)(AssemblyLoader.ccv(125594))),((float)(AssemblyLoader.ccv(125598))),((float)(AssemblyLoader.ccv(125602))))));
			if (sprite_face_)
			{
				sprite_face_.SetScale((((Vector3)(new Vector3(((float)(AssemblyLoader.ccv(125606))),((float)(AssemblyLoader.ccv(125610))),((float)(AssemblyLoader.ccv(125614))))))*(new_scale)));
				((JObject)(((JSprite)(this.sprite_face_)))).__n9883f0e5243f679c63323ba7((new Vector4((((float)(AssemblyLoader.ccv(125618)))),((float)(AssemblyLoader.uiy(125622))),((float)(AssemblyLoader.ccv(125626)))*(new_scale),((float)(AssemblyLoader.ccv(125630)))*(new_scale))));
			}
			if (label_avatar_name_)
			{
				((JObject)(((JText)(this.label_avatar_name_)))).__n9883f0e5243f679c63323ba7((new Vector4((((float)(AssemblyLoader.uiy(125634)))),((float)(AssemblyLoader.uiy(125638))),((float)(AssemblyLoader.ccv(125642)))*(new_scale),((float)(AssemblyLoader.ccv(125646)))*(new_scale))));
				label_avatar_name_.SetScale((((Vector3)(new Vector3(((float)(AssemblyLoader.ccv(125650))),((float)(AssemblyLoader.ccv(125654))),((float)(AssemblyLoader.ccv(125658))))))*(new_scale)));
			}
			if (sprite_status_bg_)
			{
				sprite_status_bg_.SetScale((((Vector3)(new Vector3(((float)(AssemblyLoader.ccv(125662))),((float)(AssemblyLoader.ccv(125666))),((float)(AssemblyLoader.ccv(125670))))))*(new_scale)));
				((JObject)(((JSprite)(this.sprite_status_bg_)))).__n9883f0e5243f679c63323ba7((new Vector4((((float)(AssemblyLoader.uiy(125674)))),((float)(AssemblyLoader.uiy(125678))),((float)(AssemblyLoader.ccv(125682)))*(new_scale),((float)(AssemblyLoader.ccv(125686)))*(new_scale))));
			}
			if (sprite_frame_)
			{
				sprite_frame_.SetScale((((Vector3)(new Vector3(((float)(AssemblyLoader.ccv(125690))),((float)(AssemblyLoader.ccv(125694))),((float)(AssemblyLoader.ccv(125698))))))*(new_scale)));
				((JObject)(((JSprite)(this.sprite_frame_)))).__n9883f0e5243f679c63323ba7((new Vector4(((float)(AssemblyLoader.ccv(125702))),((float)(AssemblyLoader.ccv(125706))),((float)(AssemblyLoader.ccv(125710))),((float)(AssemblyLoader.ccv(125714)))*(new_scale))));
			}
			if (sprite_border_)
			{
				sprite_border_.SetScale((((Vector3)(new Vector3(((float)(AssemblyLoader.ccv(125718))),((float)(AssemblyLoader.ccv(125722))),((float)(AssemblyLoader.ccv(125726))))))*(new_scale)));
				((JObject)(((JSprite)(this.sprite_border_)))).__n9883f0e5243f679c63323ba7((new Vector4(((float)(AssemblyLoader.ccv(125730))),((float)(AssemblyLoader.ccv(125734))),((float)(AssemblyLoader.ccv(125738))),((float)(AssemblyLoader.ccv(125742))))*(new_scale)));
			}
			if (sprite_class_)
			{
				sprite_class_.SetScale((((Vector3)(new Vector3(((float)(AssemblyLoader.ccv(125746))),((float)(AssemblyLoader.ccv(125750))),((float)(AssemblyLoader.ccv(125754))))))*(new_scale)));
				// The class sprite is the only part with two layouts; SetCompact reapplies the
				// scale so that this choice follows place_head_near_top_.
				if (place_head_near_top_)
				{
					((JObject)(((JSprite)(this.sprite_class_)))).__n9883f0e5243f679c63323ba7((new Vector4((((float)(AssemblyLoader.uiy(125758)))),((float)(AssemblyLoader.uiy(125762))),((float)(AssemblyLoader.ccv(125766)))*(new_scale),((float)(AssemblyLoader.ccv(125770)))*(new_scale))));
				} else
				{
					((JObject)(((JSprite)(this.sprite_class_)))).__n9883f0e5243f679c63323ba7((new Vector4((((float)(AssemblyLoader.uiy(125774)))),((float)(AssemblyLoader.uiy(125778))),((float)(AssemblyLoader.ccv(125782)))*(new_scale),((float)(AssemblyLoader.ccv(125786)))*(new_scale))));
				}
			}
			// The bar's last component is its own y from __nabaf3907d9d8ae0f0abff3e5, negated and
			// not multiplied by new_scale.
			if (healthbar_)
			{
				((JObject)(((JSlicedSprite)(this.healthbar_)))).__n9883f0e5243f679c63323ba7((new Vector4((((float)(AssemblyLoader.uiy(125790)))),((float)(AssemblyLoader.uiy(125794))),((float)(AssemblyLoader.ccv(125798))),-(((JObject)(((JSlicedSprite)(this.healthbar_)))).__nabaf3907d9d8ae0f0abff3e5().y))));
			}
			// The whole Vector4 is scaled, so all four components, including the first two, grow
			// with new_scale, as for the border but unlike most parts above.
			this.__n0ce3940bebf2b22a5d2108ec((((Vector4)(new Vector4(((float)(AssemblyLoader.ccv(125802))),((float)(AssemblyLoader.ccv(125806))),((float)(AssemblyLoader.ccv(125810))),((float)(AssemblyLoader.ccv(125814))))))*(new_scale)));
		}
		
		/// <summary>
		/// Gives the portrait button this fixed size; its parts keep the scale they were laid out with.
		/// </summary>
		public virtual void SetDimensions(Vector2 dimensions)
		{
			// For dimensions of (120, 80), the size passed is (0, 0, 120, 80).
			this.SetSize(new Vector4(0f, 0f, dimensions.x, dimensions.y));
		}
		
		/// <summary>
		/// Only the selection sprite's flag is set; set_avatar and RefreshPortrait give it a
		/// constant, so call this afterwards.
		/// </summary>
		public virtual void SetAnimated(bool @value)
		{
			if (sprite_selected_)
			{
				((JObject)(((JAnimatedSprite)(this.sprite_selected_)))).__naa885d1d2fc9879a4af1d726(value);
			}
		}
}
