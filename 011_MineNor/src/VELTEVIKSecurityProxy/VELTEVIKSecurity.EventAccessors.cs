/*
 * Lets callers subscribe and unsubscribe handlers for the 26 completion events of the
 * VELTEVIKSecurity SOAP client. Each event keeps its handler list in its own field: vy and vz,
 * then wa through wx. Every add and remove accessor follows one lock-free pattern. It takes a
 * snapshot of the field, builds a new delegate from it with Delegate.Combine or Delegate.Remove,
 * and publishes that delegate with Interlocked.CompareExchange only if the field still holds the
 * snapshot, looping until it does. Accessors of different events share no state, and adds and
 * removes need no particular call order. Warning 1591, for public members without XML
 * documentation, is off until the restore at the end.
 */
#pragma warning disable 1591

namespace MineNor.VELTEVIKSecurityProxy {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public event DTSMainCompletedEventHandler DTSMainCompleted {
            // The add accessor appends value to the list held in vy without taking a lock. It
            // builds a new combined delegate from a snapshot and publishes it only if vy still
            // holds that snapshot; otherwise it tries again.
            add {
                // The field is read only once, before the loop. On later passes the starting value
                // comes from what CompareExchange returned, not from a second read of vy.
                DTSMainCompletedEventHandler current = this.vy;
                DTSMainCompletedEventHandler previous;
                    // The loop body always runs at least once. With no other thread touching vy,
                    // it ends after a single pass, and each retry costs one more delegate
                    // allocation that is then discarded.
                    do {
                    // previous fixes two things for this pass: the list the new delegate is built
                    // from, and the value CompareExchange must still find in vy before it will
                    // write.
                    previous = current;
                        // Delegate.Combine never changes previous; it returns a new delegate whose
                        // invocation list is previous's list followed by value's. If previous is
                        // null the result is value itself, and if value is null the result is
                        // previous, so subscribing null leaves vy as it was.
                        DTSMainCompletedEventHandler updated = (DTSMainCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    // CompareExchange writes updated only while vy still references previous, and
                    // it returns whatever vy held before the call. Example: thread A reads null,
                    // but thread B stores h2 first. A's exchange finds h2, writes nothing and
                    // returns h2. A then loops, combines h2 with h1 and publishes [h2, h1] on its
                    // second pass.
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.vy, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // The remove accessor mirrors add, with Delegate.Remove in place of Combine. An
            // unsubscribe racing a subscribe on vy therefore follows the same retry rule, and
            // neither can overwrite the other's change.
            remove {
                DTSMainCompletedEventHandler current = this.vy;
                DTSMainCompletedEventHandler previous;
                    do {
                    previous = current;
                        // Delegate.Remove takes out the last occurrence of value's invocation
                        // list; for example, [h1, h2, h1] minus h1 gives [h1, h2]. If value is
                        // null or not found, the result is previous itself. If the last handler
                        // goes, the result is null and vy is empty again.
                        DTSMainCompletedEventHandler updated = (DTSMainCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    // When Remove changed nothing, updated and previous are the same reference.
                    // The exchange then writes that same value back and returns previous, so the
                    // loop ends after one pass.
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.vy, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <remarks/>
        public event DTSDelete_PackageCompletedEventHandler DTSDelete_PackageCompleted {
            // Subscribers to DTSDelete_PackageCompleted live in vz, apart from every other event's
            // list. Adding a handler here never changes which handlers are held for
            // DTSMainCompleted or for any other event.
            add {
                DTSDelete_PackageCompletedEventHandler current = this.vz;
                DTSDelete_PackageCompletedEventHandler previous;
                    do {
                    previous = current;
                        // The cast back to DTSDelete_PackageCompletedEventHandler holds because
                        // both operands have that delegate type. Delegate.Combine throws only when
                        // its operands' types differ, which these typed locals rule out.
                        DTSDelete_PackageCompletedEventHandler updated = (DTSDelete_PackageCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    // The loop condition casts current and previous to object so the check is by
                    // reference, matching the reference test inside CompareExchange. The delegate
                    // equality operator compares invocation lists instead. It could call a
                    // different but equal list a match and end the loop even though the exchange
                    // did not write.
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.vz, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // Removing from vz uses the same snapshot-and-retry rule as adding. Removing a handler
            // that was never added leaves vz as it is and finishes after one pass.
            remove {
                DTSDelete_PackageCompletedEventHandler current = this.vz;
                DTSDelete_PackageCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSDelete_PackageCompletedEventHandler updated = (DTSDelete_PackageCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.vz, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event DTSUpdate_PackageCompletedEventHandler DTSUpdate_PackageCompleted {
            // Adding the same handler to DTSUpdate_PackageCompleted twice puts it in wa twice, so
            // it runs twice per invocation. A single remove then takes out only the later copy.
            add {
                DTSUpdate_PackageCompletedEventHandler current = this.wa;
                DTSUpdate_PackageCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSUpdate_PackageCompletedEventHandler updated = (DTSUpdate_PackageCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wa, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // Example with wa holding [h1, h2]: removing h2 leaves [h1], and removing h1 next
            // leaves null. A further remove of h1 calls Delegate.Remove(null, h1), which returns
            // null, so wa stays empty.
            remove {
                DTSUpdate_PackageCompletedEventHandler current = this.wa;
                DTSUpdate_PackageCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSUpdate_PackageCompletedEventHandler updated = (DTSUpdate_PackageCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wa, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event DTSCreate_JOBCompletedEventHandler DTSCreate_JOBCompleted {
            add {
                // Because wb is read into current before the loop, the first attempt builds on the
                // list present at entry. A handler that another thread adds after this read is
                // picked up on the retry.
                DTSCreate_JOBCompletedEventHandler current = this.wb;
                DTSCreate_JOBCompletedEventHandler previous;
                    do {
                    previous = current;
                        // Handlers in wb run in the order they were added, because Combine always
                        // puts value after the existing list.
                        DTSCreate_JOBCompletedEventHandler updated = (DTSCreate_JOBCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wb, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // Unsubscribing from DTSCreate_JOBCompleted only ever shrinks wb or leaves it
            // unchanged, and the retry ensures the removal is applied to the newest list rather
            // than a stale one.
            remove {
                DTSCreate_JOBCompletedEventHandler current = this.wb;
                DTSCreate_JOBCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSCreate_JOBCompletedEventHandler updated = (DTSCreate_JOBCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wb, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event DTSCreate_JOB_ShdCompletedEventHandler DTSCreate_JOB_ShdCompleted {
            // Contention on wc can delay an add but not drop it. A failed exchange leaves wc as
            // the other thread set it, and the next pass rebuilds from that value.
            add {
                DTSCreate_JOB_ShdCompletedEventHandler current = this.wc;
                DTSCreate_JOB_ShdCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSCreate_JOB_ShdCompletedEventHandler updated = (DTSCreate_JOB_ShdCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    // The exchange is the accessor's only write to wc. Any reader of wc therefore
                    // sees either the whole list from before this add or the whole list after it,
                    // never a partial one.
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wc, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove {
                DTSCreate_JOB_ShdCompletedEventHandler current = this.wc;
                DTSCreate_JOB_ShdCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSCreate_JOB_ShdCompletedEventHandler updated = (DTSCreate_JOB_ShdCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wc, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event DTSRun_JOBCompletedEventHandler DTSRun_JOBCompleted {
            add {
                DTSRun_JOBCompletedEventHandler current = this.wd;
                DTSRun_JOBCompletedEventHandler previous;
                    do {
                    previous = current;
                        // Combining with a multicast value appends its whole invocation list; for
                        // example, adding [h1, h2] to [h3] gives [h3, h1, h2] in wd.
                        DTSRun_JOBCompletedEventHandler updated = (DTSRun_JOBCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wd, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove {
                DTSRun_JOBCompletedEventHandler current = this.wd;
                DTSRun_JOBCompletedEventHandler previous;
                    do {
                    previous = current;
                        // Removing a multicast value matches only a contiguous run equal to its
                        // list. From [h3, h1, h2], removing [h1, h2] leaves [h3], but removing
                        // [h2, h1] leaves the list unchanged.
                        DTSRun_JOBCompletedEventHandler updated = (DTSRun_JOBCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wd, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event DTSCreate_JOB_Step1CompletedEventHandler DTSCreate_JOB_Step1Completed {
            // No lock is held between the read of we and the exchange. A pass that loses the race
            // simply discards the delegate it built, and that delegate was never visible through
            // we.
            add {
                DTSCreate_JOB_Step1CompletedEventHandler current = this.we;
                DTSCreate_JOB_Step1CompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSCreate_JOB_Step1CompletedEventHandler updated = (DTSCreate_JOB_Step1CompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.we, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove {
                DTSCreate_JOB_Step1CompletedEventHandler current = this.we;
                DTSCreate_JOB_Step1CompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSCreate_JOB_Step1CompletedEventHandler updated = (DTSCreate_JOB_Step1CompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.we, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event DTSCreate_JOB_Step1MCompletedEventHandler DTSCreate_JOB_Step1MCompleted {
            // DTSCreate_JOB_Step1MCompleted keeps its list in wf, separate from the we list behind
            // DTSCreate_JOB_Step1Completed. A handler must be attached to each event on its own to
            // be held in both lists.
            add {
                DTSCreate_JOB_Step1MCompletedEventHandler current = this.wf;
                DTSCreate_JOB_Step1MCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSCreate_JOB_Step1MCompletedEventHandler updated = (DTSCreate_JOB_Step1MCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wf, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove {
                DTSCreate_JOB_Step1MCompletedEventHandler current = this.wf;
                DTSCreate_JOB_Step1MCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSCreate_JOB_Step1MCompletedEventHandler updated = (DTSCreate_JOB_Step1MCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wf, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event DTSCreate_JOB_Step2CompletedEventHandler DTSCreate_JOB_Step2Completed {
            // Each failed exchange on wg means another thread's change to wg succeeded, so the
            // loop has no retry cap. Example: with three threads each adding once, a thread can
            // fail at most twice and finishes within three passes.
            add {
                DTSCreate_JOB_Step2CompletedEventHandler current = this.wg;
                DTSCreate_JOB_Step2CompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSCreate_JOB_Step2CompletedEventHandler updated = (DTSCreate_JOB_Step2CompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wg, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // Delegate.Remove matches handlers by equality, that is, by target object and method,
            // not by delegate instance. A new delegate built for the same method on the same
            // object therefore removes the one stored earlier in wg.
            remove {
                DTSCreate_JOB_Step2CompletedEventHandler current = this.wg;
                DTSCreate_JOB_Step2CompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSCreate_JOB_Step2CompletedEventHandler updated = (DTSCreate_JOB_Step2CompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wg, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event DTSCreate_JOB_ServerCompletedEventHandler DTSCreate_JOB_ServerCompleted {
            // Two handlers for the same method on different objects are different entries in wh.
            // Adding both gives a two-element list, and each is removed only by a delegate bound
            // to its own object.
            add {
                DTSCreate_JOB_ServerCompletedEventHandler current = this.wh;
                DTSCreate_JOB_ServerCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSCreate_JOB_ServerCompletedEventHandler updated = (DTSCreate_JOB_ServerCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wh, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // A handler bound to a static method has no target object, so any delegate for that
            // same static method matches it when removed from wh.
            remove {
                DTSCreate_JOB_ServerCompletedEventHandler current = this.wh;
                DTSCreate_JOB_ServerCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSCreate_JOB_ServerCompletedEventHandler updated = (DTSCreate_JOB_ServerCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wh, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event DTSEnable_JOBCompletedEventHandler DTSEnable_JOBCompleted {
            // Delegates are immutable, so any reference already taken from wi keeps the old list
            // after this exchange. Only later reads of wi see the added handler.
            add {
                DTSEnable_JOBCompletedEventHandler current = this.wi;
                DTSEnable_JOBCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSEnable_JOBCompletedEventHandler updated = (DTSEnable_JOBCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wi, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove {
                DTSEnable_JOBCompletedEventHandler current = this.wi;
                DTSEnable_JOBCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSEnable_JOBCompletedEventHandler updated = (DTSEnable_JOBCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wi, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event DTSDisable_JOBCompletedEventHandler DTSDisable_JOBCompleted {
            // The accessors for DTSDisable_JOBCompleted touch only wj. Adds and removes on this
            // event never contend with those on DTSEnable_JOBCompleted, which use wi.
            add {
                DTSDisable_JOBCompletedEventHandler current = this.wj;
                DTSDisable_JOBCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSDisable_JOBCompletedEventHandler updated = (DTSDisable_JOBCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wj, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove {
                DTSDisable_JOBCompletedEventHandler current = this.wj;
                DTSDisable_JOBCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSDisable_JOBCompletedEventHandler updated = (DTSDisable_JOBCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wj, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event DTSDelete_JOBCompletedEventHandler DTSDelete_JOBCompleted {
            // Subscribing the same handler to wk from two threads at once still ends with two
            // entries. Each thread's pass combines onto the list the other published, and the
            // retry prevents one add from replacing the other.
            add {
                DTSDelete_JOBCompletedEventHandler current = this.wk;
                DTSDelete_JOBCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSDelete_JOBCompletedEventHandler updated = (DTSDelete_JOBCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wk, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // When two threads each remove the same single handler from wk, the first removal
            // empties it to null. The second then finds nothing to remove and leaves wk null.
            remove {
                DTSDelete_JOBCompletedEventHandler current = this.wk;
                DTSDelete_JOBCompletedEventHandler previous;
                    do {
                    previous = current;
                        DTSDelete_JOBCompletedEventHandler updated = (DTSDelete_JOBCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wk, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event DeleteFolder_For_EntityCompletedEventHandler DeleteFolder_For_EntityCompleted {
            // Adding to DeleteFolder_For_EntityCompleted starts from null when wl is empty.
            // Combine(null, h) returns h itself, so the first subscriber is stored as is, not
            // wrapped in a new multicast delegate.
            add {
                DeleteFolder_For_EntityCompletedEventHandler current = this.wl;
                DeleteFolder_For_EntityCompletedEventHandler previous;
                    do {
                    previous = current;
                        DeleteFolder_For_EntityCompletedEventHandler updated = (DeleteFolder_For_EntityCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wl, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // If wl holds just h and h is removed, Delegate.Remove returns null rather than an
            // empty delegate, so wl reads as null again.
            remove {
                DeleteFolder_For_EntityCompletedEventHandler current = this.wl;
                DeleteFolder_For_EntityCompletedEventHandler previous;
                    do {
                    previous = current;
                        DeleteFolder_For_EntityCompletedEventHandler updated = (DeleteFolder_For_EntityCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wl, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event CreateModifyFolder_For_EntityCompletedEventHandler CreateModifyFolder_For_EntityCompleted {
            // The loop around wm retries only when another thread changed wm between the read and
            // the exchange. Otherwise the first CompareExchange returns previous and the add is
            // done.
            add {
                CreateModifyFolder_For_EntityCompletedEventHandler current = this.wm;
                CreateModifyFolder_For_EntityCompletedEventHandler previous;
                    do {
                    previous = current;
                        CreateModifyFolder_For_EntityCompletedEventHandler updated = (CreateModifyFolder_For_EntityCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wm, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // Removing from wm builds the shortened list from the snapshot in previous. If another
            // thread added a handler meanwhile, the exchange fails and the removal is redone on
            // the longer list, so the new handler survives.
            remove {
                CreateModifyFolder_For_EntityCompletedEventHandler current = this.wm;
                CreateModifyFolder_For_EntityCompletedEventHandler previous;
                    do {
                    previous = current;
                        CreateModifyFolder_For_EntityCompletedEventHandler updated = (CreateModifyFolder_For_EntityCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wm, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event CreateModifyFolder_For_AttributeCompletedEventHandler CreateModifyFolder_For_AttributeCompleted {
            // CreateModifyFolder_For_AttributeCompleted and CreateModifyFolder_For_EntityCompleted
            // keep separate lists, wn and wm. Subscribing to one does not subscribe to the other.
            add {
                CreateModifyFolder_For_AttributeCompletedEventHandler current = this.wn;
                CreateModifyFolder_For_AttributeCompletedEventHandler previous;
                    do {
                    previous = current;
                        CreateModifyFolder_For_AttributeCompletedEventHandler updated = (CreateModifyFolder_For_AttributeCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wn, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove {
                CreateModifyFolder_For_AttributeCompletedEventHandler current = this.wn;
                CreateModifyFolder_For_AttributeCompletedEventHandler previous;
                    do {
                    previous = current;
                        CreateModifyFolder_For_AttributeCompletedEventHandler updated = (CreateModifyFolder_For_AttributeCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wn, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event ChangeEntityIdCompletedEventHandler ChangeEntityIdCompleted {
            // Example for wo: with [h1] present, a racing add of h2 and remove of h1 end as [h2]
            // whichever exchange lands first. The loser of the race rebuilds from the winner's
            // list.
            add {
                ChangeEntityIdCompletedEventHandler current = this.wo;
                ChangeEntityIdCompletedEventHandler previous;
                    do {
                    previous = current;
                        ChangeEntityIdCompletedEventHandler updated = (ChangeEntityIdCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wo, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove {
                ChangeEntityIdCompletedEventHandler current = this.wo;
                ChangeEntityIdCompletedEventHandler previous;
                    do {
                    previous = current;
                        ChangeEntityIdCompletedEventHandler updated = (ChangeEntityIdCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wo, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event ChangeSubFolderAttributeIdCompletedEventHandler ChangeSubFolderAttributeIdCompleted {
            // A handler added to wp twice and removed once stays subscribed once, because
            // Delegate.Remove takes out only the last matching entry.
            add {
                ChangeSubFolderAttributeIdCompletedEventHandler current = this.wp;
                ChangeSubFolderAttributeIdCompletedEventHandler previous;
                    do {
                    previous = current;
                        ChangeSubFolderAttributeIdCompletedEventHandler updated = (ChangeSubFolderAttributeIdCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wp, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove {
                ChangeSubFolderAttributeIdCompletedEventHandler current = this.wp;
                ChangeSubFolderAttributeIdCompletedEventHandler previous;
                    do {
                    previous = current;
                        ChangeSubFolderAttributeIdCompletedEventHandler updated = (ChangeSubFolderAttributeIdCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wp, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event ChangeAttributeIdCompletedEventHandler ChangeAttributeIdCompleted {
            // The result of Delegate.Combine is cast to ChangeAttributeIdCompletedEventHandler so
            // it can be stored in wq through the typed CompareExchange overload, which compares
            // and swaps references of that type.
            add {
                ChangeAttributeIdCompletedEventHandler current = this.wq;
                ChangeAttributeIdCompletedEventHandler previous;
                    do {
                    previous = current;
                        ChangeAttributeIdCompletedEventHandler updated = (ChangeAttributeIdCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wq, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove {
                ChangeAttributeIdCompletedEventHandler current = this.wq;
                ChangeAttributeIdCompletedEventHandler previous;
                    do {
                    previous = current;
                        ChangeAttributeIdCompletedEventHandler updated = (ChangeAttributeIdCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wq, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler ChangeAttributeIdAndAddKeywordToDomainCompleted {
            // ChangeAttributeIdAndAddKeywordToDomainCompleted uses wr, a list separate from both
            // ChangeAttributeIdCompleted in wq and AddKeywordToDomainCompleted in wt.
            add {
                ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler current = this.wr;
                ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler previous;
                    do {
                    previous = current;
                        ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler updated = (ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wr, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove {
                ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler current = this.wr;
                ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler previous;
                    do {
                    previous = current;
                        ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler updated = (ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wr, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event AttachModifyKeywordCompletedEventHandler AttachModifyKeywordCompleted {
            // Example for ws: after adding h1, h2 and h1, the list is [h1, h2, h1] and an
            // invocation calls h1 twice. Removing h1 once gives [h1, h2].
            add {
                AttachModifyKeywordCompletedEventHandler current = this.ws;
                AttachModifyKeywordCompletedEventHandler previous;
                    do {
                    previous = current;
                        AttachModifyKeywordCompletedEventHandler updated = (AttachModifyKeywordCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.ws, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove {
                AttachModifyKeywordCompletedEventHandler current = this.ws;
                AttachModifyKeywordCompletedEventHandler previous;
                    do {
                    previous = current;
                        AttachModifyKeywordCompletedEventHandler updated = (AttachModifyKeywordCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.ws, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event AddKeywordToDomainCompletedEventHandler AddKeywordToDomainCompleted {
            // Subscribing to AddKeywordToDomainCompleted costs one new delegate per pass, plus one
            // more for each retry on wt.
            add {
                AddKeywordToDomainCompletedEventHandler current = this.wt;
                AddKeywordToDomainCompletedEventHandler previous;
                    do {
                    previous = current;
                        AddKeywordToDomainCompletedEventHandler updated = (AddKeywordToDomainCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wt, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove {
                AddKeywordToDomainCompletedEventHandler current = this.wt;
                AddKeywordToDomainCompletedEventHandler previous;
                    do {
                    previous = current;
                        AddKeywordToDomainCompletedEventHandler updated = (AddKeywordToDomainCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wt, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event OITInsertFileCompletedEventHandler OITInsertFileCompleted {
            // OITInsertFileCompleted keeps its handlers in wu. A handler added here is not called
            // through the OITInsertFileWithCtgKwdCompleted list in wx.
            add {
                OITInsertFileCompletedEventHandler current = this.wu;
                OITInsertFileCompletedEventHandler previous;
                    do {
                    previous = current;
                        OITInsertFileCompletedEventHandler updated = (OITInsertFileCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wu, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove {
                OITInsertFileCompletedEventHandler current = this.wu;
                OITInsertFileCompletedEventHandler previous;
                    do {
                    previous = current;
                        OITInsertFileCompletedEventHandler updated = (OITInsertFileCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wu, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event PrepareEmailListCompletedEventHandler PrepareEmailListCompleted {
            // The add for PrepareEmailListCompleted ends only after wv holds a list that contains
            // value appended after the previous handlers.
            add {
                PrepareEmailListCompletedEventHandler current = this.wv;
                PrepareEmailListCompletedEventHandler previous;
                    do {
                    previous = current;
                        PrepareEmailListCompletedEventHandler updated = (PrepareEmailListCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wv, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove {
                PrepareEmailListCompletedEventHandler current = this.wv;
                PrepareEmailListCompletedEventHandler previous;
                    do {
                    previous = current;
                        PrepareEmailListCompletedEventHandler updated = (PrepareEmailListCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wv, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event OITInsertEmailCompletedEventHandler OITInsertEmailCompleted {
            // Subscribing null to OITInsertEmailCompleted leaves ww unchanged. Combine returns
            // previous, and the exchange writes back the same reference.
            add {
                OITInsertEmailCompletedEventHandler current = this.ww;
                OITInsertEmailCompletedEventHandler previous;
                    do {
                    previous = current;
                        OITInsertEmailCompletedEventHandler updated = (OITInsertEmailCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.ww, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // Unsubscribing null from ww is likewise a no-op, since Delegate.Remove with a null
            // value returns the source list.
            remove {
                OITInsertEmailCompletedEventHandler current = this.ww;
                OITInsertEmailCompletedEventHandler previous;
                    do {
                    previous = current;
                        OITInsertEmailCompletedEventHandler updated = (OITInsertEmailCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.ww, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event OITInsertFileWithCtgKwdCompletedEventHandler OITInsertFileWithCtgKwdCompleted {
            // The insert that carries category and keyword data has a list separate from
            // OITInsertFileCompleted.
            add {
                // Adding to wx follows the same snapshot-and-retry rule as the other events, so
                // concurrent subscribers to this event are all kept.
                OITInsertFileWithCtgKwdCompletedEventHandler current = this.wx;
                OITInsertFileWithCtgKwdCompletedEventHandler previous;
                    do {
                    previous = current;
                        OITInsertFileWithCtgKwdCompletedEventHandler updated = (OITInsertFileWithCtgKwdCompletedEventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wx, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // A removal from wx that races another removal of a different handler ends with both
            // handlers gone. The loser recomputes Remove on the list the winner published.
            remove {
                OITInsertFileWithCtgKwdCompletedEventHandler current = this.wx;
                OITInsertFileWithCtgKwdCompletedEventHandler previous;
                    do {
                    previous = current;
                        OITInsertFileWithCtgKwdCompletedEventHandler updated = (OITInsertFileWithCtgKwdCompletedEventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.wx, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
    }
}

#pragma warning restore 1591
