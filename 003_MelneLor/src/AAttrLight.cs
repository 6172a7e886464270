/*
 * Holds one attribute as an integer base plus a flat bonus (addv) and a rate bonus (addbfb);
 * bonuses are raised and lowered through the Jia/Jian methods or Merge, and ToFloat folds all
 * three into the final value.
 */
using System;

public class AAttrLight : I_AAttr {
	private int v;
	private float addbfb;
	private float addv;
	public AAttrLight(){
		this.v = 0;
		this.addbfb = 0f;
		this.addv = 0f;
	}
	public float AddBFB{ 
		get {
			return addbfb;
		}
	}
	public float AddV{ 
		get {
			return addv;
		}
	}
	public void JV(int v){
		this.SetV (this.v + v);
	}
	public void SetV(int v){
		this.v = v;	
	}
	public void JiaAddBFB(float addbfb){
		this.SetAddBFB (this.addbfb + addbfb);
	}
	public void JianAddBFB(float addbfb){
		this.SetAddBFB (this.addbfb - addbfb);
	}
	public void SetAddBFB(float addbfb){
		this.addbfb = addbfb;
	}
	public void JiaAddV(float addv){
		this.SetAddV (this.addv + addv);
	}
	public void JianAddV(float addv){
		this.SetAddV (this.addv - addv);
	}
	public void SetAddV(float addv){
		this.addv = addv;
	}
	public float GetAddV(){
		return this.addV;
	}
	public float GetAddBFB(){
		return this.AddBFB;
	}
	public float GetBaseV(){
		return this.BaseV;
	}
	public void SetBaseV(float f){
		// The float is truncated toward zero, so 12.9 becomes a base of 12.
		this.SetV ((int)f);
	}
	public float ToFloat(){
		// The flat bonus is added before the rate applies, and the result never drops below zero:
		// base 100, flat 20, rate 0.1 gives 120 × 1.1 = 132.
		return Math.Max(((float)(this.v + this.addv)) * (1f + this.addbfb),0f);
	}
	public float addV{
		get {
			return this.addv;
		}
	}
	public float addBFB{
		get {
			return this.addbfb;
		}
	}
	public float BaseV{ 
		get {
			return this.v;
		}
	}
	/// <summary>
	/// Only the other attribute's bonuses move and the base stays, so a merge with add false takes
	/// back an earlier merge with add true.
	/// </summary>
	public void Merge (I_AAttr attr, bool add,float multi=1.0f)
	{
		if (add) {
			this.JiaAddBFB (attr.AddBFB);
			this.JiaAddV (attr.AddV);
		} else {
			this.JianAddBFB (attr.AddBFB);
			this.JianAddV (attr.AddV);
		}
	}
}
