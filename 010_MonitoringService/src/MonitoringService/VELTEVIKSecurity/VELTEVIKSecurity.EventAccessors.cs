/*
 * Lets callers subscribe to and unsubscribe from the twenty-six completion events of the
 * VELTEVIKSecurity SOAP client, each of which keeps its handlers in its own delegate field on the
 * instance. Every add and remove accessor runs the same lock-free loop. It reads the field once
 * and builds a new invocation list with Delegate.Combine or Delegate.Remove. It then publishes
 * that list with Interlocked.CompareExchange, and retries from the returned value if another
 * thread changed the field in between. Delegates are immutable, so a list is never edited in
 * place, and any reader of a field sees either the old list or the new one. No call order is
 * required, and accessors of different events never touch the same field.
 */
namespace MonitoringService.VELTEVIKSecurity {
    
    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public event DTSDelete_PackageCompletedEventHandler DTSDelete_PackageCompleted {
            // Subscribes value without taking a lock. The accessor keeps building a new handler
            // list from the latest contents of az and tries to publish it. Two threads subscribing
            // at the same moment therefore both end up in the list, and neither overwrites the
            // other.
            add {
                // The accessor reads az directly only here. On a retry the loop uses the value
                // CompareExchange handed back, which already holds the field's newer contents, so
                // no second read is needed.
                DTSDelete_PackageCompletedEventHandler dTSDelete_PackageCompletedEventHandler = this.az;
                DTSDelete_PackageCompletedEventHandler dTSDelete_PackageCompletedEventHandler1;
                do {
                    // This snapshot is both the input to Combine and the comparand for
                    // CompareExchange, so the publish succeeds only if az still holds exactly this
                    // reference.
                    dTSDelete_PackageCompletedEventHandler1 = dTSDelete_PackageCompletedEventHandler;
                    // Combine returns a new delegate and leaves the snapshot unchanged. For
                    // example, with az holding [A] and value B the result is [A, B]. With az null
                    // the result is B alone. With value null the result is the snapshot itself, so
                    // subscribing null changes nothing.
                    DTSDelete_PackageCompletedEventHandler dTSDelete_PackageCompletedEventHandler2 = (DTSDelete_PackageCompletedEventHandler)System.Delegate.Combine(dTSDelete_PackageCompletedEventHandler1, value);
                    // CompareExchange stores the new list only if az still references the
                    // snapshot, and it always returns what az held before the call. Trace: threads
                    // T1 and T2 both read null. T1 stores [A] and gets null back, which equals its
                    // snapshot, so it stops. T2 gets [A] back, which is not null, so it loops,
                    // combines [A] with B and stores [A, B].
                    dTSDelete_PackageCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSDelete_PackageCompletedEventHandler>(ref this.az, dTSDelete_PackageCompletedEventHandler2, dTSDelete_PackageCompletedEventHandler1);
                }
                while ((object)dTSDelete_PackageCompletedEventHandler != (object)dTSDelete_PackageCompletedEventHandler1);
            }
            // Unsubscribes value with the same retry loop as add; only the list-building call
            // differs. A remove racing an add on another thread therefore still leaves both
            // changes applied.
            remove {
                // This read is the starting point for the first pass only; later passes start from
                // what CompareExchange reported.
                DTSDelete_PackageCompletedEventHandler dTSDelete_PackageCompletedEventHandler = this.az;
                DTSDelete_PackageCompletedEventHandler dTSDelete_PackageCompletedEventHandler1;
                do {
                    dTSDelete_PackageCompletedEventHandler1 = dTSDelete_PackageCompletedEventHandler;
                    // Remove drops the last occurrence of value. For example, [A, B, A] minus A
                    // gives [A, B], and [A] minus A gives null, which leaves the event with no
                    // subscribers. Removing a handler that was never added returns the snapshot
                    // unchanged.
                    DTSDelete_PackageCompletedEventHandler dTSDelete_PackageCompletedEventHandler2 = (DTSDelete_PackageCompletedEventHandler)System.Delegate.Remove(dTSDelete_PackageCompletedEventHandler1, value);
                    // If az changed while Remove ran, the loop discards the new list and
                    // recomputes from the returned value. The removal is therefore never applied
                    // to a stale list, which would bring back a handler another thread had removed
                    // or drop one it had just added.
                    dTSDelete_PackageCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSDelete_PackageCompletedEventHandler>(ref this.az, dTSDelete_PackageCompletedEventHandler2, dTSDelete_PackageCompletedEventHandler1);
                }
                while ((object)dTSDelete_PackageCompletedEventHandler != (object)dTSDelete_PackageCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event DTSUpdate_PackageCompletedEventHandler DTSUpdate_PackageCompleted {
            // This is the same subscribe loop as for DTSDelete_PackageCompleted, but it works on
            // ba, so handlers for this event never share a list with any other event in the class.
            add {
                // The field read here and the field passed to CompareExchange below must be the
                // same one. Otherwise the combined list would be built from one event's handlers
                // and stored into another event's field.
                DTSUpdate_PackageCompletedEventHandler dTSUpdate_PackageCompletedEventHandler = this.ba;
                DTSUpdate_PackageCompletedEventHandler dTSUpdate_PackageCompletedEventHandler1;
                do {
                    dTSUpdate_PackageCompletedEventHandler1 = dTSUpdate_PackageCompletedEventHandler;
                    // Duplicates are kept. Subscribing the same handler H twice yields [H, H], and
                    // H then runs twice per raise until it has been removed twice.
                    DTSUpdate_PackageCompletedEventHandler dTSUpdate_PackageCompletedEventHandler2 = (DTSUpdate_PackageCompletedEventHandler)System.Delegate.Combine(dTSUpdate_PackageCompletedEventHandler1, value);
                    // The call returns the value ba held before it ran. The loop's exit test then
                    // compares that value by reference with the snapshot taken at the top of this
                    // pass.
                    dTSUpdate_PackageCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSUpdate_PackageCompletedEventHandler>(ref this.ba, dTSUpdate_PackageCompletedEventHandler2, dTSUpdate_PackageCompletedEventHandler1);
                }
                while ((object)dTSUpdate_PackageCompletedEventHandler != (object)dTSUpdate_PackageCompletedEventHandler1);
            }
            // Removing from an empty event does no harm. With ba null, Remove returns null,
            // CompareExchange swaps null for null, and the loop ends after one pass.
            remove {
                DTSUpdate_PackageCompletedEventHandler dTSUpdate_PackageCompletedEventHandler = this.ba;
                DTSUpdate_PackageCompletedEventHandler dTSUpdate_PackageCompletedEventHandler1;
                do {
                    dTSUpdate_PackageCompletedEventHandler1 = dTSUpdate_PackageCompletedEventHandler;
                    // Each remove takes out one subscription only. If H was added twice, [H, H]
                    // becomes [H], so every add needs a matching remove before H stops running.
                    DTSUpdate_PackageCompletedEventHandler dTSUpdate_PackageCompletedEventHandler2 = (DTSUpdate_PackageCompletedEventHandler)System.Delegate.Remove(dTSUpdate_PackageCompletedEventHandler1, value);
                    // A failed swap costs only the discarded delegate. There is no lock to hold,
                    // so a thread never waits here for another thread to leave an accessor.
                    dTSUpdate_PackageCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSUpdate_PackageCompletedEventHandler>(ref this.ba, dTSUpdate_PackageCompletedEventHandler2, dTSUpdate_PackageCompletedEventHandler1);
                }
                while ((object)dTSUpdate_PackageCompletedEventHandler != (object)dTSUpdate_PackageCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event DTSCreate_JOBCompletedEventHandler DTSCreate_JOBCompleted {
            // Subscribers of DTSCreate_JOBCompleted are kept in bb. Their order in the list
            // follows the order in which the swaps succeed, so the thread whose CompareExchange
            // lands first appears earlier.
            add {
                // The loop needs a starting value before its first pass, and this read of bb
                // provides it.
                DTSCreate_JOBCompletedEventHandler dTSCreate_JOBCompletedEventHandler = this.bb;
                DTSCreate_JOBCompletedEventHandler dTSCreate_JOBCompletedEventHandler1;
                do {
                    dTSCreate_JOBCompletedEventHandler1 = dTSCreate_JOBCompletedEventHandler;
                    // Combine appends whole lists. If value is itself [B, C] and bb holds [A], the
                    // result is [A, B, C], and all three run in that order.
                    DTSCreate_JOBCompletedEventHandler dTSCreate_JOBCompletedEventHandler2 = (DTSCreate_JOBCompletedEventHandler)System.Delegate.Combine(dTSCreate_JOBCompletedEventHandler1, value);
                    // The do-while test casts both operands to object, so it checks reference
                    // identity, which is what CompareExchange compares. Delegate equality would
                    // compare invocation lists instead. An equal but distinct list could then end
                    // the loop even though the new list was never stored.
                    dTSCreate_JOBCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSCreate_JOBCompletedEventHandler>(ref this.bb, dTSCreate_JOBCompletedEventHandler2, dTSCreate_JOBCompletedEventHandler1);
                }
                while ((object)dTSCreate_JOBCompletedEventHandler != (object)dTSCreate_JOBCompletedEventHandler1);
            }
            // This accessor unsubscribes from bb and has the same concurrency behaviour as the add
            // accessor above.
            remove {
                DTSCreate_JOBCompletedEventHandler dTSCreate_JOBCompletedEventHandler = this.bb;
                DTSCreate_JOBCompletedEventHandler dTSCreate_JOBCompletedEventHandler1;
                do {
                    dTSCreate_JOBCompletedEventHandler1 = dTSCreate_JOBCompletedEventHandler;
                    // When value is a multi-handler list such as [B, C], Remove takes out that
                    // exact contiguous run. From [A, B, C] it leaves [A]. From [B, A, C] it finds
                    // no match and returns the snapshot.
                    DTSCreate_JOBCompletedEventHandler dTSCreate_JOBCompletedEventHandler2 = (DTSCreate_JOBCompletedEventHandler)System.Delegate.Remove(dTSCreate_JOBCompletedEventHandler1, value);
                    // When Remove returned the snapshot itself, the swap writes back the same
                    // reference. The loop still ends after this pass if no other thread changed
                    // bb.
                    dTSCreate_JOBCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSCreate_JOBCompletedEventHandler>(ref this.bb, dTSCreate_JOBCompletedEventHandler2, dTSCreate_JOBCompletedEventHandler1);
                }
                while ((object)dTSCreate_JOBCompletedEventHandler != (object)dTSCreate_JOBCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event DTSCreate_JOB_ShdCompletedEventHandler DTSCreate_JOB_ShdCompleted {
            // Subscriptions to DTSCreate_JOB_ShdCompleted live in bc and are published with the
            // same compare-and-swap loop.
            add {
                // This snapshot may already be out of date by the next line. That causes no error,
                // because the swap below detects the change and the loop simply runs again.
                DTSCreate_JOB_ShdCompletedEventHandler dTSCreate_JOB_ShdCompletedEventHandler = this.bc;
                DTSCreate_JOB_ShdCompletedEventHandler dTSCreate_JOB_ShdCompletedEventHandler1;
                do {
                    dTSCreate_JOB_ShdCompletedEventHandler1 = dTSCreate_JOB_ShdCompletedEventHandler;
                    // The cast cannot fail. Both operands have the type
                    // DTSCreate_JOB_ShdCompletedEventHandler, and Combine returns a delegate of
                    // that same type; the cast is needed only because Combine's declared return
                    // type is Delegate.
                    DTSCreate_JOB_ShdCompletedEventHandler dTSCreate_JOB_ShdCompletedEventHandler2 = (DTSCreate_JOB_ShdCompletedEventHandler)System.Delegate.Combine(dTSCreate_JOB_ShdCompletedEventHandler1, value);
                    // The generic overload of CompareExchange takes the delegate type directly, so
                    // the field, the new list and the comparand all stay typed and no object casts
                    // are needed here.
                    dTSCreate_JOB_ShdCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSCreate_JOB_ShdCompletedEventHandler>(ref this.bc, dTSCreate_JOB_ShdCompletedEventHandler2, dTSCreate_JOB_ShdCompletedEventHandler1);
                }
                while ((object)dTSCreate_JOB_ShdCompletedEventHandler != (object)dTSCreate_JOB_ShdCompletedEventHandler1);
            }
            // This accessor unsubscribes from bc. A handler counts as the same subscription if it
            // is equal to the one added, meaning it has the same target object and method, even
            // when it is a different delegate instance.
            remove {
                DTSCreate_JOB_ShdCompletedEventHandler dTSCreate_JOB_ShdCompletedEventHandler = this.bc;
                DTSCreate_JOB_ShdCompletedEventHandler dTSCreate_JOB_ShdCompletedEventHandler1;
                do {
                    dTSCreate_JOB_ShdCompletedEventHandler1 = dTSCreate_JOB_ShdCompletedEventHandler;
                    // An unsubscribe of null leaves the list unchanged, because Remove returns the
                    // source when value is null. The swap then rewrites bc with its own value.
                    DTSCreate_JOB_ShdCompletedEventHandler dTSCreate_JOB_ShdCompletedEventHandler2 = (DTSCreate_JOB_ShdCompletedEventHandler)System.Delegate.Remove(dTSCreate_JOB_ShdCompletedEventHandler1, value);
                    // Every failed pass means another thread's swap on bc succeeded in the
                    // meantime. Some caller always makes progress, and this loop ends once no one
                    // else writes bc between its read and its swap.
                    dTSCreate_JOB_ShdCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSCreate_JOB_ShdCompletedEventHandler>(ref this.bc, dTSCreate_JOB_ShdCompletedEventHandler2, dTSCreate_JOB_ShdCompletedEventHandler1);
                }
                while ((object)dTSCreate_JOB_ShdCompletedEventHandler != (object)dTSCreate_JOB_ShdCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event DTSRun_JOBCompletedEventHandler DTSRun_JOBCompleted {
            // This accessor adds a handler for DTSRun_JOBCompleted to bd. Unlike an unsynchronised
            // read-modify-write, it cannot lose a subscription that another thread adds at the
            // same time.
            add {
                // This read takes the first copy of bd for the loop to build from.
                DTSRun_JOBCompletedEventHandler dTSRun_JOBCompletedEventHandler = this.bd;
                DTSRun_JOBCompletedEventHandler dTSRun_JOBCompletedEventHandler1;
                do {
                    dTSRun_JOBCompletedEventHandler1 = dTSRun_JOBCompletedEventHandler;
                    // Each pass allocates a new delegate. When the swap fails, that delegate
                    // becomes garbage and the next pass builds another one from the newer list.
                    DTSRun_JOBCompletedEventHandler dTSRun_JOBCompletedEventHandler2 = (DTSRun_JOBCompletedEventHandler)System.Delegate.Combine(dTSRun_JOBCompletedEventHandler1, value);
                    // Example with contention: bd holds [A], this thread wants B, and another
                    // thread adds C first, so bd becomes [A, C]. This swap fails and returns [A,
                    // C], and the next pass builds and stores [A, C, B].
                    dTSRun_JOBCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSRun_JOBCompletedEventHandler>(ref this.bd, dTSRun_JOBCompletedEventHandler2, dTSRun_JOBCompletedEventHandler1);
                }
                while ((object)dTSRun_JOBCompletedEventHandler != (object)dTSRun_JOBCompletedEventHandler1);
            }
            // This accessor unsubscribes from bd, retrying until the list it built was computed
            // from the field's current contents.
            remove {
                // This snapshot feeds the first Remove; later passes use the value CompareExchange
                // returned.
                DTSRun_JOBCompletedEventHandler dTSRun_JOBCompletedEventHandler = this.bd;
                DTSRun_JOBCompletedEventHandler dTSRun_JOBCompletedEventHandler1;
                do {
                    dTSRun_JOBCompletedEventHandler1 = dTSRun_JOBCompletedEventHandler;
                    // Example: bd holds [A, B]. Removing B gives [A], and removing A next gives
                    // null, at which point the event has no subscribers left.
                    DTSRun_JOBCompletedEventHandler dTSRun_JOBCompletedEventHandler2 = (DTSRun_JOBCompletedEventHandler)System.Delegate.Remove(dTSRun_JOBCompletedEventHandler1, value);
                    // If another thread added C between this thread's read and its swap, bd is [A,
                    // B, C] and the swap fails. The retry removes B from that list and stores [A,
                    // C], so C is kept.
                    dTSRun_JOBCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSRun_JOBCompletedEventHandler>(ref this.bd, dTSRun_JOBCompletedEventHandler2, dTSRun_JOBCompletedEventHandler1);
                }
                while ((object)dTSRun_JOBCompletedEventHandler != (object)dTSRun_JOBCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event DTSCreate_JOB_Step1CompletedEventHandler DTSCreate_JOB_Step1Completed {
            // Subscriptions to DTSCreate_JOB_Step1CompletedEventHandler go into be. This event's
            // list is separate from the similarly named Step1M and Step2 events.
            add {
                // The initial read of be; later passes reuse the value CompareExchange returns.
                DTSCreate_JOB_Step1CompletedEventHandler dTSCreate_JOB_Step1CompletedEventHandler = this.be;
                DTSCreate_JOB_Step1CompletedEventHandler dTSCreate_JOB_Step1CompletedEventHandler1;
                do {
                    dTSCreate_JOB_Step1CompletedEventHandler1 = dTSCreate_JOB_Step1CompletedEventHandler;
                    // Combining with a snapshot of null is the normal path for the first
                    // subscriber. Combine then returns value itself, so be ends up holding the
                    // caller's delegate instance rather than a copy.
                    DTSCreate_JOB_Step1CompletedEventHandler dTSCreate_JOB_Step1CompletedEventHandler2 = (DTSCreate_JOB_Step1CompletedEventHandler)System.Delegate.Combine(dTSCreate_JOB_Step1CompletedEventHandler1, value);
                    // The swap compares references only, never list contents. A list rebuilt
                    // elsewhere with the same handlers still counts as a change and forces another
                    // pass.
                    dTSCreate_JOB_Step1CompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSCreate_JOB_Step1CompletedEventHandler>(ref this.be, dTSCreate_JOB_Step1CompletedEventHandler2, dTSCreate_JOB_Step1CompletedEventHandler1);
                }
                while ((object)dTSCreate_JOB_Step1CompletedEventHandler != (object)dTSCreate_JOB_Step1CompletedEventHandler1);
            }
            // This accessor unsubscribes from be with the same retry loop as add.
            remove {
                // Starting snapshot for the removal loop.
                DTSCreate_JOB_Step1CompletedEventHandler dTSCreate_JOB_Step1CompletedEventHandler = this.be;
                DTSCreate_JOB_Step1CompletedEventHandler dTSCreate_JOB_Step1CompletedEventHandler1;
                do {
                    dTSCreate_JOB_Step1CompletedEventHandler1 = dTSCreate_JOB_Step1CompletedEventHandler;
                    // If value was never subscribed, Remove returns the snapshot unchanged and no
                    // new delegate is allocated.
                    DTSCreate_JOB_Step1CompletedEventHandler dTSCreate_JOB_Step1CompletedEventHandler2 = (DTSCreate_JOB_Step1CompletedEventHandler)System.Delegate.Remove(dTSCreate_JOB_Step1CompletedEventHandler1, value);
                    // The swap writes the result back only when be still holds the snapshot.
                    // Otherwise the loop repeats the removal on the newer list.
                    dTSCreate_JOB_Step1CompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSCreate_JOB_Step1CompletedEventHandler>(ref this.be, dTSCreate_JOB_Step1CompletedEventHandler2, dTSCreate_JOB_Step1CompletedEventHandler1);
                }
                while ((object)dTSCreate_JOB_Step1CompletedEventHandler != (object)dTSCreate_JOB_Step1CompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event DTSCreate_JOB_Step1MCompletedEventHandler DTSCreate_JOB_Step1MCompleted {
            // Handlers for DTSCreate_JOB_Step1MCompleted go into bf, which the accessors of the
            // Step1 event never read or write.
            add {
                // This read is the first snapshot of bf.
                DTSCreate_JOB_Step1MCompletedEventHandler dTSCreate_JOB_Step1MCompletedEventHandler = this.bf;
                DTSCreate_JOB_Step1MCompletedEventHandler dTSCreate_JOB_Step1MCompletedEventHandler1;
                do {
                    dTSCreate_JOB_Step1MCompletedEventHandler1 = dTSCreate_JOB_Step1MCompletedEventHandler;
                    // The order of the combined list is the snapshot's handlers first and then
                    // value's handlers, so a later subscriber always runs after the earlier ones.
                    DTSCreate_JOB_Step1MCompletedEventHandler dTSCreate_JOB_Step1MCompletedEventHandler2 = (DTSCreate_JOB_Step1MCompletedEventHandler)System.Delegate.Combine(dTSCreate_JOB_Step1MCompletedEventHandler1, value);
                    // Returns bf's value from before the call. A match with the snapshot means the
                    // new list is now stored and the loop exits.
                    dTSCreate_JOB_Step1MCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSCreate_JOB_Step1MCompletedEventHandler>(ref this.bf, dTSCreate_JOB_Step1MCompletedEventHandler2, dTSCreate_JOB_Step1MCompletedEventHandler1);
                }
                while ((object)dTSCreate_JOB_Step1MCompletedEventHandler != (object)dTSCreate_JOB_Step1MCompletedEventHandler1);
            }
            // This accessor unsubscribes from bf using the same retry loop as add.
            remove {
                // The first snapshot for the removal loop.
                DTSCreate_JOB_Step1MCompletedEventHandler dTSCreate_JOB_Step1MCompletedEventHandler = this.bf;
                DTSCreate_JOB_Step1MCompletedEventHandler dTSCreate_JOB_Step1MCompletedEventHandler1;
                do {
                    dTSCreate_JOB_Step1MCompletedEventHandler1 = dTSCreate_JOB_Step1MCompletedEventHandler;
                    // Only the last matching entry goes. For example, [A, B, A] minus A gives [A,
                    // B]; the earlier A still runs until a second unsubscribe removes it.
                    DTSCreate_JOB_Step1MCompletedEventHandler dTSCreate_JOB_Step1MCompletedEventHandler2 = (DTSCreate_JOB_Step1MCompletedEventHandler)System.Delegate.Remove(dTSCreate_JOB_Step1MCompletedEventHandler1, value);
                    // After a failed swap the next pass removes value from whatever list bf then
                    // held, and that list may no longer contain the handler at all.
                    dTSCreate_JOB_Step1MCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSCreate_JOB_Step1MCompletedEventHandler>(ref this.bf, dTSCreate_JOB_Step1MCompletedEventHandler2, dTSCreate_JOB_Step1MCompletedEventHandler1);
                }
                while ((object)dTSCreate_JOB_Step1MCompletedEventHandler != (object)dTSCreate_JOB_Step1MCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event DTSCreate_JOB_Step2CompletedEventHandler DTSCreate_JOB_Step2Completed {
            // The add accessor for DTSCreate_JOB_Step2Completed works on bg.
            add {
                // This read provides the loop's first starting point.
                DTSCreate_JOB_Step2CompletedEventHandler dTSCreate_JOB_Step2CompletedEventHandler = this.bg;
                DTSCreate_JOB_Step2CompletedEventHandler dTSCreate_JOB_Step2CompletedEventHandler1;
                do {
                    dTSCreate_JOB_Step2CompletedEventHandler1 = dTSCreate_JOB_Step2CompletedEventHandler;
                    // The new list is built off to the side. Until the swap below succeeds, code
                    // reading bg still sees the old, complete list.
                    DTSCreate_JOB_Step2CompletedEventHandler dTSCreate_JOB_Step2CompletedEventHandler2 = (DTSCreate_JOB_Step2CompletedEventHandler)System.Delegate.Combine(dTSCreate_JOB_Step2CompletedEventHandler1, value);
                    // This swap publishes the combined list to bg. If it fails, the next pass
                    // starts from the returned value.
                    dTSCreate_JOB_Step2CompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSCreate_JOB_Step2CompletedEventHandler>(ref this.bg, dTSCreate_JOB_Step2CompletedEventHandler2, dTSCreate_JOB_Step2CompletedEventHandler1);
                }
                while ((object)dTSCreate_JOB_Step2CompletedEventHandler != (object)dTSCreate_JOB_Step2CompletedEventHandler1);
            }
            // This accessor unsubscribes from bg and behaves the same way under concurrent calls
            // as the add accessor.
            remove {
                // Starting snapshot of bg.
                DTSCreate_JOB_Step2CompletedEventHandler dTSCreate_JOB_Step2CompletedEventHandler = this.bg;
                DTSCreate_JOB_Step2CompletedEventHandler dTSCreate_JOB_Step2CompletedEventHandler1;
                do {
                    dTSCreate_JOB_Step2CompletedEventHandler1 = dTSCreate_JOB_Step2CompletedEventHandler;
                    // When the last handler is removed, the result is null rather than an empty
                    // delegate, so bg returns to the state it had before any subscription.
                    DTSCreate_JOB_Step2CompletedEventHandler dTSCreate_JOB_Step2CompletedEventHandler2 = (DTSCreate_JOB_Step2CompletedEventHandler)System.Delegate.Remove(dTSCreate_JOB_Step2CompletedEventHandler1, value);
                    // Publishes the shorter list only if bg has not changed since the snapshot;
                    // otherwise the loop runs again.
                    dTSCreate_JOB_Step2CompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSCreate_JOB_Step2CompletedEventHandler>(ref this.bg, dTSCreate_JOB_Step2CompletedEventHandler2, dTSCreate_JOB_Step2CompletedEventHandler1);
                }
                while ((object)dTSCreate_JOB_Step2CompletedEventHandler != (object)dTSCreate_JOB_Step2CompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event DTSCreate_JOB_ServerCompletedEventHandler DTSCreate_JOB_ServerCompleted {
            // Subscribers of DTSCreate_JOB_ServerCompleted are stored in bh.
            add {
                // This read gives the first snapshot of bh.
                DTSCreate_JOB_ServerCompletedEventHandler dTSCreate_JOB_ServerCompletedEventHandler = this.bh;
                DTSCreate_JOB_ServerCompletedEventHandler dTSCreate_JOB_ServerCompletedEventHandler1;
                do {
                    dTSCreate_JOB_ServerCompletedEventHandler1 = dTSCreate_JOB_ServerCompletedEventHandler;
                    // A handler already present is added again rather than ignored. Combine
                    // performs no membership check.
                    DTSCreate_JOB_ServerCompletedEventHandler dTSCreate_JOB_ServerCompletedEventHandler2 = (DTSCreate_JOB_ServerCompletedEventHandler)System.Delegate.Combine(dTSCreate_JOB_ServerCompletedEventHandler1, value);
                    // This swap ends the attempt. A returned value equal by reference to the
                    // snapshot means bh now holds the combined list.
                    dTSCreate_JOB_ServerCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSCreate_JOB_ServerCompletedEventHandler>(ref this.bh, dTSCreate_JOB_ServerCompletedEventHandler2, dTSCreate_JOB_ServerCompletedEventHandler1);
                }
                while ((object)dTSCreate_JOB_ServerCompletedEventHandler != (object)dTSCreate_JOB_ServerCompletedEventHandler1);
            }
            // This accessor unsubscribes from bh.
            remove {
                // Starting snapshot of bh for the removal loop.
                DTSCreate_JOB_ServerCompletedEventHandler dTSCreate_JOB_ServerCompletedEventHandler = this.bh;
                DTSCreate_JOB_ServerCompletedEventHandler dTSCreate_JOB_ServerCompletedEventHandler1;
                do {
                    dTSCreate_JOB_ServerCompletedEventHandler1 = dTSCreate_JOB_ServerCompletedEventHandler;
                    // Remove matches by delegate equality, so a fresh delegate for the same method
                    // on the same target object removes the earlier subscription.
                    DTSCreate_JOB_ServerCompletedEventHandler dTSCreate_JOB_ServerCompletedEventHandler2 = (DTSCreate_JOB_ServerCompletedEventHandler)System.Delegate.Remove(dTSCreate_JOB_ServerCompletedEventHandler1, value);
                    // If another thread's swap on bh landed between this thread's read and this
                    // swap, the returned list differs and the removal is redone on it.
                    dTSCreate_JOB_ServerCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSCreate_JOB_ServerCompletedEventHandler>(ref this.bh, dTSCreate_JOB_ServerCompletedEventHandler2, dTSCreate_JOB_ServerCompletedEventHandler1);
                }
                while ((object)dTSCreate_JOB_ServerCompletedEventHandler != (object)dTSCreate_JOB_ServerCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event DTSEnable_JOBCompletedEventHandler DTSEnable_JOBCompleted {
            // The add accessor for DTSEnable_JOBCompleted works on bi. Its companion
            // DTSDisable_JOBCompleted keeps its handlers in a separate field.
            add {
                // This read is the initial snapshot of bi.
                DTSEnable_JOBCompletedEventHandler dTSEnable_JOBCompletedEventHandler = this.bi;
                DTSEnable_JOBCompletedEventHandler dTSEnable_JOBCompletedEventHandler1;
                do {
                    dTSEnable_JOBCompletedEventHandler1 = dTSEnable_JOBCompletedEventHandler;
                    // Combine builds the new list from the snapshot plus value.
                    DTSEnable_JOBCompletedEventHandler dTSEnable_JOBCompletedEventHandler2 = (DTSEnable_JOBCompletedEventHandler)System.Delegate.Combine(dTSEnable_JOBCompletedEventHandler1, value);
                    // A successful swap returns the snapshot itself, which ends the do-while.
                    dTSEnable_JOBCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSEnable_JOBCompletedEventHandler>(ref this.bi, dTSEnable_JOBCompletedEventHandler2, dTSEnable_JOBCompletedEventHandler1);
                }
                while ((object)dTSEnable_JOBCompletedEventHandler != (object)dTSEnable_JOBCompletedEventHandler1);
            }
            // This accessor unsubscribes from bi.
            remove {
                // Starting snapshot of bi.
                DTSEnable_JOBCompletedEventHandler dTSEnable_JOBCompletedEventHandler = this.bi;
                DTSEnable_JOBCompletedEventHandler dTSEnable_JOBCompletedEventHandler1;
                do {
                    dTSEnable_JOBCompletedEventHandler1 = dTSEnable_JOBCompletedEventHandler;
                    // Remove computes the list without value and leaves the snapshot untouched.
                    DTSEnable_JOBCompletedEventHandler dTSEnable_JOBCompletedEventHandler2 = (DTSEnable_JOBCompletedEventHandler)System.Delegate.Remove(dTSEnable_JOBCompletedEventHandler1, value);
                    // This swap publishes the list to bi or reports the newer contents for a
                    // retry.
                    dTSEnable_JOBCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSEnable_JOBCompletedEventHandler>(ref this.bi, dTSEnable_JOBCompletedEventHandler2, dTSEnable_JOBCompletedEventHandler1);
                }
                while ((object)dTSEnable_JOBCompletedEventHandler != (object)dTSEnable_JOBCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event DTSDisable_JOBCompletedEventHandler DTSDisable_JOBCompleted {
            // Handlers for DTSDisable_JOBCompleted go into bj through the same lock-free subscribe
            // loop.
            add {
                // This read is the first snapshot of bj.
                DTSDisable_JOBCompletedEventHandler dTSDisable_JOBCompletedEventHandler = this.bj;
                DTSDisable_JOBCompletedEventHandler dTSDisable_JOBCompletedEventHandler1;
                do {
                    dTSDisable_JOBCompletedEventHandler1 = dTSDisable_JOBCompletedEventHandler;
                    // Example: bj holds null and value is D, so the result is D. A second
                    // subscriber E then yields [D, E].
                    DTSDisable_JOBCompletedEventHandler dTSDisable_JOBCompletedEventHandler2 = (DTSDisable_JOBCompletedEventHandler)System.Delegate.Combine(dTSDisable_JOBCompletedEventHandler1, value);
                    // This swap writes the new list into bj only when bj still references the
                    // snapshot.
                    dTSDisable_JOBCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSDisable_JOBCompletedEventHandler>(ref this.bj, dTSDisable_JOBCompletedEventHandler2, dTSDisable_JOBCompletedEventHandler1);
                }
                while ((object)dTSDisable_JOBCompletedEventHandler != (object)dTSDisable_JOBCompletedEventHandler1);
            }
            // This accessor unsubscribes from bj.
            remove {
                // Starting snapshot of bj.
                DTSDisable_JOBCompletedEventHandler dTSDisable_JOBCompletedEventHandler = this.bj;
                DTSDisable_JOBCompletedEventHandler dTSDisable_JOBCompletedEventHandler1;
                do {
                    dTSDisable_JOBCompletedEventHandler1 = dTSDisable_JOBCompletedEventHandler;
                    // Example: bj holds [D, E]. Removing D gives E alone, as a single delegate
                    // rather than a one-element list object.
                    DTSDisable_JOBCompletedEventHandler dTSDisable_JOBCompletedEventHandler2 = (DTSDisable_JOBCompletedEventHandler)System.Delegate.Remove(dTSDisable_JOBCompletedEventHandler1, value);
                    // The swap publishes the list; when bj has changed under it, the loop
                    // recomputes the removal.
                    dTSDisable_JOBCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSDisable_JOBCompletedEventHandler>(ref this.bj, dTSDisable_JOBCompletedEventHandler2, dTSDisable_JOBCompletedEventHandler1);
                }
                while ((object)dTSDisable_JOBCompletedEventHandler != (object)dTSDisable_JOBCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event DTSDelete_JOBCompletedEventHandler DTSDelete_JOBCompleted {
            // Subscriptions to DTSDelete_JOBCompleted are stored in bk. This event is distinct
            // from DTSDelete_PackageCompleted, which uses az.
            add {
                // This read is the first snapshot of bk.
                DTSDelete_JOBCompletedEventHandler dTSDelete_JOBCompletedEventHandler = this.bk;
                DTSDelete_JOBCompletedEventHandler dTSDelete_JOBCompletedEventHandler1;
                do {
                    dTSDelete_JOBCompletedEventHandler1 = dTSDelete_JOBCompletedEventHandler;
                    // Combine appends value to the end of the snapshot's list.
                    DTSDelete_JOBCompletedEventHandler dTSDelete_JOBCompletedEventHandler2 = (DTSDelete_JOBCompletedEventHandler)System.Delegate.Combine(dTSDelete_JOBCompletedEventHandler1, value);
                    // The swap succeeds only against the exact snapshot reference; otherwise the
                    // next pass starts from the returned list.
                    dTSDelete_JOBCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSDelete_JOBCompletedEventHandler>(ref this.bk, dTSDelete_JOBCompletedEventHandler2, dTSDelete_JOBCompletedEventHandler1);
                }
                while ((object)dTSDelete_JOBCompletedEventHandler != (object)dTSDelete_JOBCompletedEventHandler1);
            }
            // This accessor unsubscribes from bk.
            remove {
                // Starting snapshot of bk.
                DTSDelete_JOBCompletedEventHandler dTSDelete_JOBCompletedEventHandler = this.bk;
                DTSDelete_JOBCompletedEventHandler dTSDelete_JOBCompletedEventHandler1;
                do {
                    dTSDelete_JOBCompletedEventHandler1 = dTSDelete_JOBCompletedEventHandler;
                    // Remove takes value out of the snapshot; with no match, it returns the
                    // snapshot unchanged.
                    DTSDelete_JOBCompletedEventHandler dTSDelete_JOBCompletedEventHandler2 = (DTSDelete_JOBCompletedEventHandler)System.Delegate.Remove(dTSDelete_JOBCompletedEventHandler1, value);
                    // This swap writes the result into bk or returns newer contents for another
                    // pass.
                    dTSDelete_JOBCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DTSDelete_JOBCompletedEventHandler>(ref this.bk, dTSDelete_JOBCompletedEventHandler2, dTSDelete_JOBCompletedEventHandler1);
                }
                while ((object)dTSDelete_JOBCompletedEventHandler != (object)dTSDelete_JOBCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event DeleteFolder_For_EntityCompletedEventHandler DeleteFolder_For_EntityCompleted {
            // Handlers for DeleteFolder_For_EntityCompleted are kept in bl.
            add {
                // This read is the initial snapshot of bl.
                DeleteFolder_For_EntityCompletedEventHandler deleteFolder_For_EntityCompletedEventHandler = this.bl;
                DeleteFolder_For_EntityCompletedEventHandler deleteFolder_For_EntityCompletedEventHandler1;
                do {
                    deleteFolder_For_EntityCompletedEventHandler1 = deleteFolder_For_EntityCompletedEventHandler;
                    // Combine leaves the snapshot unchanged, so a reader holding the old list
                    // keeps a consistent copy of it.
                    DeleteFolder_For_EntityCompletedEventHandler deleteFolder_For_EntityCompletedEventHandler2 = (DeleteFolder_For_EntityCompletedEventHandler)System.Delegate.Combine(deleteFolder_For_EntityCompletedEventHandler1, value);
                    // Publishes to bl if no other thread has changed the field since the snapshot.
                    deleteFolder_For_EntityCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DeleteFolder_For_EntityCompletedEventHandler>(ref this.bl, deleteFolder_For_EntityCompletedEventHandler2, deleteFolder_For_EntityCompletedEventHandler1);
                }
                while ((object)deleteFolder_For_EntityCompletedEventHandler != (object)deleteFolder_For_EntityCompletedEventHandler1);
            }
            // This accessor unsubscribes from bl.
            remove {
                // Starting snapshot of bl.
                DeleteFolder_For_EntityCompletedEventHandler deleteFolder_For_EntityCompletedEventHandler = this.bl;
                DeleteFolder_For_EntityCompletedEventHandler deleteFolder_For_EntityCompletedEventHandler1;
                do {
                    deleteFolder_For_EntityCompletedEventHandler1 = deleteFolder_For_EntityCompletedEventHandler;
                    // Remove drops the last matching handler from the snapshot.
                    DeleteFolder_For_EntityCompletedEventHandler deleteFolder_For_EntityCompletedEventHandler2 = (DeleteFolder_For_EntityCompletedEventHandler)System.Delegate.Remove(deleteFolder_For_EntityCompletedEventHandler1, value);
                    // If another thread changed bl in the meantime, the loop redoes the removal on
                    // its result.
                    deleteFolder_For_EntityCompletedEventHandler = System.Threading.Interlocked.CompareExchange<DeleteFolder_For_EntityCompletedEventHandler>(ref this.bl, deleteFolder_For_EntityCompletedEventHandler2, deleteFolder_For_EntityCompletedEventHandler1);
                }
                while ((object)deleteFolder_For_EntityCompletedEventHandler != (object)deleteFolder_For_EntityCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event CreateModifyFolder_For_EntityCompletedEventHandler CreateModifyFolder_For_EntityCompleted {
            // Subscribers of CreateModifyFolder_For_EntityCompleted live in bm, and the attribute
            // variant of this event uses bn.
            add {
                // This read is the first snapshot of bm.
                CreateModifyFolder_For_EntityCompletedEventHandler createModifyFolder_For_EntityCompletedEventHandler = this.bm;
                CreateModifyFolder_For_EntityCompletedEventHandler createModifyFolder_For_EntityCompletedEventHandler1;
                do {
                    createModifyFolder_For_EntityCompletedEventHandler1 = createModifyFolder_For_EntityCompletedEventHandler;
                    // Combine builds the new list from the snapshot plus value.
                    CreateModifyFolder_For_EntityCompletedEventHandler createModifyFolder_For_EntityCompletedEventHandler2 = (CreateModifyFolder_For_EntityCompletedEventHandler)System.Delegate.Combine(createModifyFolder_For_EntityCompletedEventHandler1, value);
                    // On success the returned value equals the snapshot and the loop ends.
                    createModifyFolder_For_EntityCompletedEventHandler = System.Threading.Interlocked.CompareExchange<CreateModifyFolder_For_EntityCompletedEventHandler>(ref this.bm, createModifyFolder_For_EntityCompletedEventHandler2, createModifyFolder_For_EntityCompletedEventHandler1);
                }
                while ((object)createModifyFolder_For_EntityCompletedEventHandler != (object)createModifyFolder_For_EntityCompletedEventHandler1);
            }
            // This accessor unsubscribes from bm.
            remove {
                // Starting snapshot of bm.
                CreateModifyFolder_For_EntityCompletedEventHandler createModifyFolder_For_EntityCompletedEventHandler = this.bm;
                CreateModifyFolder_For_EntityCompletedEventHandler createModifyFolder_For_EntityCompletedEventHandler1;
                do {
                    createModifyFolder_For_EntityCompletedEventHandler1 = createModifyFolder_For_EntityCompletedEventHandler;
                    // Remove computes the list without value.
                    CreateModifyFolder_For_EntityCompletedEventHandler createModifyFolder_For_EntityCompletedEventHandler2 = (CreateModifyFolder_For_EntityCompletedEventHandler)System.Delegate.Remove(createModifyFolder_For_EntityCompletedEventHandler1, value);
                    // This swap publishes the list to bm or hands back the newer list for a retry.
                    createModifyFolder_For_EntityCompletedEventHandler = System.Threading.Interlocked.CompareExchange<CreateModifyFolder_For_EntityCompletedEventHandler>(ref this.bm, createModifyFolder_For_EntityCompletedEventHandler2, createModifyFolder_For_EntityCompletedEventHandler1);
                }
                while ((object)createModifyFolder_For_EntityCompletedEventHandler != (object)createModifyFolder_For_EntityCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event CreateModifyFolder_For_AttributeCompletedEventHandler CreateModifyFolder_For_AttributeCompleted {
            // Handlers for CreateModifyFolder_For_AttributeCompleted are kept in bn.
            add {
                // This read is the initial snapshot of bn.
                CreateModifyFolder_For_AttributeCompletedEventHandler createModifyFolder_For_AttributeCompletedEventHandler = this.bn;
                CreateModifyFolder_For_AttributeCompletedEventHandler createModifyFolder_For_AttributeCompletedEventHandler1;
                do {
                    createModifyFolder_For_AttributeCompletedEventHandler1 = createModifyFolder_For_AttributeCompletedEventHandler;
                    // Combine appends value after any existing handlers.
                    CreateModifyFolder_For_AttributeCompletedEventHandler createModifyFolder_For_AttributeCompletedEventHandler2 = (CreateModifyFolder_For_AttributeCompletedEventHandler)System.Delegate.Combine(createModifyFolder_For_AttributeCompletedEventHandler1, value);
                    // This swap writes the combined list to bn only if the snapshot is still
                    // current.
                    createModifyFolder_For_AttributeCompletedEventHandler = System.Threading.Interlocked.CompareExchange<CreateModifyFolder_For_AttributeCompletedEventHandler>(ref this.bn, createModifyFolder_For_AttributeCompletedEventHandler2, createModifyFolder_For_AttributeCompletedEventHandler1);
                }
                while ((object)createModifyFolder_For_AttributeCompletedEventHandler != (object)createModifyFolder_For_AttributeCompletedEventHandler1);
            }
            // This accessor unsubscribes from bn.
            remove {
                // Starting snapshot of bn.
                CreateModifyFolder_For_AttributeCompletedEventHandler createModifyFolder_For_AttributeCompletedEventHandler = this.bn;
                CreateModifyFolder_For_AttributeCompletedEventHandler createModifyFolder_For_AttributeCompletedEventHandler1;
                do {
                    createModifyFolder_For_AttributeCompletedEventHandler1 = createModifyFolder_For_AttributeCompletedEventHandler;
                    // Remove takes out the last occurrence of value.
                    CreateModifyFolder_For_AttributeCompletedEventHandler createModifyFolder_For_AttributeCompletedEventHandler2 = (CreateModifyFolder_For_AttributeCompletedEventHandler)System.Delegate.Remove(createModifyFolder_For_AttributeCompletedEventHandler1, value);
                    // On a failed swap, the loop retries from the returned list.
                    createModifyFolder_For_AttributeCompletedEventHandler = System.Threading.Interlocked.CompareExchange<CreateModifyFolder_For_AttributeCompletedEventHandler>(ref this.bn, createModifyFolder_For_AttributeCompletedEventHandler2, createModifyFolder_For_AttributeCompletedEventHandler1);
                }
                while ((object)createModifyFolder_For_AttributeCompletedEventHandler != (object)createModifyFolder_For_AttributeCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event ChangeEntityIdCompletedEventHandler ChangeEntityIdCompleted {
            // Subscriptions to ChangeEntityIdCompleted are stored in bo.
            add {
                // This read is the first snapshot of bo.
                ChangeEntityIdCompletedEventHandler changeEntityIdCompletedEventHandler = this.bo;
                ChangeEntityIdCompletedEventHandler changeEntityIdCompletedEventHandler1;
                do {
                    changeEntityIdCompletedEventHandler1 = changeEntityIdCompletedEventHandler;
                    // Combine returns a new list and never changes the one stored in bo.
                    ChangeEntityIdCompletedEventHandler changeEntityIdCompletedEventHandler2 = (ChangeEntityIdCompletedEventHandler)System.Delegate.Combine(changeEntityIdCompletedEventHandler1, value);
                    // This swap publishes the new list to bo or reports what changed it.
                    changeEntityIdCompletedEventHandler = System.Threading.Interlocked.CompareExchange<ChangeEntityIdCompletedEventHandler>(ref this.bo, changeEntityIdCompletedEventHandler2, changeEntityIdCompletedEventHandler1);
                }
                while ((object)changeEntityIdCompletedEventHandler != (object)changeEntityIdCompletedEventHandler1);
            }
            // This accessor unsubscribes from bo.
            remove {
                // Starting snapshot of bo.
                ChangeEntityIdCompletedEventHandler changeEntityIdCompletedEventHandler = this.bo;
                ChangeEntityIdCompletedEventHandler changeEntityIdCompletedEventHandler1;
                do {
                    changeEntityIdCompletedEventHandler1 = changeEntityIdCompletedEventHandler;
                    // Remove returns null when value was the only handler in bo.
                    ChangeEntityIdCompletedEventHandler changeEntityIdCompletedEventHandler2 = (ChangeEntityIdCompletedEventHandler)System.Delegate.Remove(changeEntityIdCompletedEventHandler1, value);
                    // This swap writes the result or triggers another pass.
                    changeEntityIdCompletedEventHandler = System.Threading.Interlocked.CompareExchange<ChangeEntityIdCompletedEventHandler>(ref this.bo, changeEntityIdCompletedEventHandler2, changeEntityIdCompletedEventHandler1);
                }
                while ((object)changeEntityIdCompletedEventHandler != (object)changeEntityIdCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event ChangeSubFolderAttributeIdCompletedEventHandler ChangeSubFolderAttributeIdCompleted {
            // Handlers for ChangeSubFolderAttributeIdCompleted are stored in bp.
            add {
                // This read is the initial snapshot of bp.
                ChangeSubFolderAttributeIdCompletedEventHandler changeSubFolderAttributeIdCompletedEventHandler = this.bp;
                ChangeSubFolderAttributeIdCompletedEventHandler changeSubFolderAttributeIdCompletedEventHandler1;
                do {
                    changeSubFolderAttributeIdCompletedEventHandler1 = changeSubFolderAttributeIdCompletedEventHandler;
                    // Combine builds the new list from the snapshot plus value.
                    ChangeSubFolderAttributeIdCompletedEventHandler changeSubFolderAttributeIdCompletedEventHandler2 = (ChangeSubFolderAttributeIdCompletedEventHandler)System.Delegate.Combine(changeSubFolderAttributeIdCompletedEventHandler1, value);
                    // The swap ends the loop once bp still matched the snapshot.
                    changeSubFolderAttributeIdCompletedEventHandler = System.Threading.Interlocked.CompareExchange<ChangeSubFolderAttributeIdCompletedEventHandler>(ref this.bp, changeSubFolderAttributeIdCompletedEventHandler2, changeSubFolderAttributeIdCompletedEventHandler1);
                }
                while ((object)changeSubFolderAttributeIdCompletedEventHandler != (object)changeSubFolderAttributeIdCompletedEventHandler1);
            }
            // This accessor unsubscribes from bp.
            remove {
                // Starting snapshot of bp.
                ChangeSubFolderAttributeIdCompletedEventHandler changeSubFolderAttributeIdCompletedEventHandler = this.bp;
                ChangeSubFolderAttributeIdCompletedEventHandler changeSubFolderAttributeIdCompletedEventHandler1;
                do {
                    changeSubFolderAttributeIdCompletedEventHandler1 = changeSubFolderAttributeIdCompletedEventHandler;
                    // When value is absent, Remove returns the snapshot unchanged.
                    ChangeSubFolderAttributeIdCompletedEventHandler changeSubFolderAttributeIdCompletedEventHandler2 = (ChangeSubFolderAttributeIdCompletedEventHandler)System.Delegate.Remove(changeSubFolderAttributeIdCompletedEventHandler1, value);
                    // This swap publishes to bp or returns newer contents for a retry.
                    changeSubFolderAttributeIdCompletedEventHandler = System.Threading.Interlocked.CompareExchange<ChangeSubFolderAttributeIdCompletedEventHandler>(ref this.bp, changeSubFolderAttributeIdCompletedEventHandler2, changeSubFolderAttributeIdCompletedEventHandler1);
                }
                while ((object)changeSubFolderAttributeIdCompletedEventHandler != (object)changeSubFolderAttributeIdCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event ChangeAttributeIdCompletedEventHandler ChangeAttributeIdCompleted {
            // ChangeAttributeIdCompleted keeps its handlers in bq, which is separate from the
            // combined event that uses br.
            add {
                // This read is the first snapshot of bq.
                ChangeAttributeIdCompletedEventHandler changeAttributeIdCompletedEventHandler = this.bq;
                ChangeAttributeIdCompletedEventHandler changeAttributeIdCompletedEventHandler1;
                do {
                    changeAttributeIdCompletedEventHandler1 = changeAttributeIdCompletedEventHandler;
                    // Combine appends value to the snapshot's list.
                    ChangeAttributeIdCompletedEventHandler changeAttributeIdCompletedEventHandler2 = (ChangeAttributeIdCompletedEventHandler)System.Delegate.Combine(changeAttributeIdCompletedEventHandler1, value);
                    // This swap writes the list to bq only when the snapshot is still current.
                    changeAttributeIdCompletedEventHandler = System.Threading.Interlocked.CompareExchange<ChangeAttributeIdCompletedEventHandler>(ref this.bq, changeAttributeIdCompletedEventHandler2, changeAttributeIdCompletedEventHandler1);
                }
                while ((object)changeAttributeIdCompletedEventHandler != (object)changeAttributeIdCompletedEventHandler1);
            }
            // This accessor unsubscribes from bq.
            remove {
                // Starting snapshot of bq.
                ChangeAttributeIdCompletedEventHandler changeAttributeIdCompletedEventHandler = this.bq;
                ChangeAttributeIdCompletedEventHandler changeAttributeIdCompletedEventHandler1;
                do {
                    changeAttributeIdCompletedEventHandler1 = changeAttributeIdCompletedEventHandler;
                    // Remove drops value's last occurrence from the snapshot.
                    ChangeAttributeIdCompletedEventHandler changeAttributeIdCompletedEventHandler2 = (ChangeAttributeIdCompletedEventHandler)System.Delegate.Remove(changeAttributeIdCompletedEventHandler1, value);
                    // The swap publishes the list or hands back bq's newer contents for another
                    // pass.
                    changeAttributeIdCompletedEventHandler = System.Threading.Interlocked.CompareExchange<ChangeAttributeIdCompletedEventHandler>(ref this.bq, changeAttributeIdCompletedEventHandler2, changeAttributeIdCompletedEventHandler1);
                }
                while ((object)changeAttributeIdCompletedEventHandler != (object)changeAttributeIdCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler ChangeAttributeIdAndAddKeywordToDomainCompleted {
            // Subscriptions to ChangeAttributeIdAndAddKeywordToDomainCompleted go into br.
            // Subscribing here does not also subscribe to the two separate events whose names it
            // combines.
            add {
                // This read is the initial snapshot of br.
                ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler changeAttributeIdAndAddKeywordToDomainCompletedEventHandler = this.br;
                ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler changeAttributeIdAndAddKeywordToDomainCompletedEventHandler1;
                do {
                    changeAttributeIdAndAddKeywordToDomainCompletedEventHandler1 = changeAttributeIdAndAddKeywordToDomainCompletedEventHandler;
                    // Combine builds the new list from the snapshot plus value.
                    ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler changeAttributeIdAndAddKeywordToDomainCompletedEventHandler2 = (ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler)System.Delegate.Combine(changeAttributeIdAndAddKeywordToDomainCompletedEventHandler1, value);
                    // This swap publishes the list to br only against an unchanged snapshot.
                    changeAttributeIdAndAddKeywordToDomainCompletedEventHandler = System.Threading.Interlocked.CompareExchange<ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler>(ref this.br, changeAttributeIdAndAddKeywordToDomainCompletedEventHandler2, changeAttributeIdAndAddKeywordToDomainCompletedEventHandler1);
                }
                while ((object)changeAttributeIdAndAddKeywordToDomainCompletedEventHandler != (object)changeAttributeIdAndAddKeywordToDomainCompletedEventHandler1);
            }
            // This accessor unsubscribes from br.
            remove {
                // Starting snapshot of br.
                ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler changeAttributeIdAndAddKeywordToDomainCompletedEventHandler = this.br;
                ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler changeAttributeIdAndAddKeywordToDomainCompletedEventHandler1;
                do {
                    changeAttributeIdAndAddKeywordToDomainCompletedEventHandler1 = changeAttributeIdAndAddKeywordToDomainCompletedEventHandler;
                    // Remove computes the list without value.
                    ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler changeAttributeIdAndAddKeywordToDomainCompletedEventHandler2 = (ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler)System.Delegate.Remove(changeAttributeIdAndAddKeywordToDomainCompletedEventHandler1, value);
                    // This swap writes the list to br or triggers a retry.
                    changeAttributeIdAndAddKeywordToDomainCompletedEventHandler = System.Threading.Interlocked.CompareExchange<ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler>(ref this.br, changeAttributeIdAndAddKeywordToDomainCompletedEventHandler2, changeAttributeIdAndAddKeywordToDomainCompletedEventHandler1);
                }
                while ((object)changeAttributeIdAndAddKeywordToDomainCompletedEventHandler != (object)changeAttributeIdAndAddKeywordToDomainCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event AttachModifyKeywordCompletedEventHandler AttachModifyKeywordCompleted {
            // Handlers for AttachModifyKeywordCompleted are kept in bs.
            add {
                // This read is the first snapshot of bs.
                AttachModifyKeywordCompletedEventHandler attachModifyKeywordCompletedEventHandler = this.bs;
                AttachModifyKeywordCompletedEventHandler attachModifyKeywordCompletedEventHandler1;
                do {
                    attachModifyKeywordCompletedEventHandler1 = attachModifyKeywordCompletedEventHandler;
                    // Combine appends value after the existing handlers.
                    AttachModifyKeywordCompletedEventHandler attachModifyKeywordCompletedEventHandler2 = (AttachModifyKeywordCompletedEventHandler)System.Delegate.Combine(attachModifyKeywordCompletedEventHandler1, value);
                    // On success the returned value is the snapshot and the loop exits.
                    attachModifyKeywordCompletedEventHandler = System.Threading.Interlocked.CompareExchange<AttachModifyKeywordCompletedEventHandler>(ref this.bs, attachModifyKeywordCompletedEventHandler2, attachModifyKeywordCompletedEventHandler1);
                }
                while ((object)attachModifyKeywordCompletedEventHandler != (object)attachModifyKeywordCompletedEventHandler1);
            }
            // This accessor unsubscribes from bs.
            remove {
                // Starting snapshot of bs.
                AttachModifyKeywordCompletedEventHandler attachModifyKeywordCompletedEventHandler = this.bs;
                AttachModifyKeywordCompletedEventHandler attachModifyKeywordCompletedEventHandler1;
                do {
                    attachModifyKeywordCompletedEventHandler1 = attachModifyKeywordCompletedEventHandler;
                    // Remove takes out the last occurrence of value, or returns the snapshot if
                    // value is not found.
                    AttachModifyKeywordCompletedEventHandler attachModifyKeywordCompletedEventHandler2 = (AttachModifyKeywordCompletedEventHandler)System.Delegate.Remove(attachModifyKeywordCompletedEventHandler1, value);
                    // This swap publishes the list to bs or retries from the returned list.
                    attachModifyKeywordCompletedEventHandler = System.Threading.Interlocked.CompareExchange<AttachModifyKeywordCompletedEventHandler>(ref this.bs, attachModifyKeywordCompletedEventHandler2, attachModifyKeywordCompletedEventHandler1);
                }
                while ((object)attachModifyKeywordCompletedEventHandler != (object)attachModifyKeywordCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event AddKeywordToDomainCompletedEventHandler AddKeywordToDomainCompleted {
            // Subscribers of AddKeywordToDomainCompleted are stored in bt.
            add {
                // This read is the initial snapshot of bt.
                AddKeywordToDomainCompletedEventHandler addKeywordToDomainCompletedEventHandler = this.bt;
                AddKeywordToDomainCompletedEventHandler addKeywordToDomainCompletedEventHandler1;
                do {
                    addKeywordToDomainCompletedEventHandler1 = addKeywordToDomainCompletedEventHandler;
                    // Combine returns a new list; the snapshot stays valid for anyone still
                    // holding it.
                    AddKeywordToDomainCompletedEventHandler addKeywordToDomainCompletedEventHandler2 = (AddKeywordToDomainCompletedEventHandler)System.Delegate.Combine(addKeywordToDomainCompletedEventHandler1, value);
                    // This swap writes the list to bt when no other thread has changed the field.
                    addKeywordToDomainCompletedEventHandler = System.Threading.Interlocked.CompareExchange<AddKeywordToDomainCompletedEventHandler>(ref this.bt, addKeywordToDomainCompletedEventHandler2, addKeywordToDomainCompletedEventHandler1);
                }
                while ((object)addKeywordToDomainCompletedEventHandler != (object)addKeywordToDomainCompletedEventHandler1);
            }
            // This accessor unsubscribes from bt.
            remove {
                // Starting snapshot of bt.
                AddKeywordToDomainCompletedEventHandler addKeywordToDomainCompletedEventHandler = this.bt;
                AddKeywordToDomainCompletedEventHandler addKeywordToDomainCompletedEventHandler1;
                do {
                    addKeywordToDomainCompletedEventHandler1 = addKeywordToDomainCompletedEventHandler;
                    // Remove leaves null once the last handler is gone.
                    AddKeywordToDomainCompletedEventHandler addKeywordToDomainCompletedEventHandler2 = (AddKeywordToDomainCompletedEventHandler)System.Delegate.Remove(addKeywordToDomainCompletedEventHandler1, value);
                    // This swap publishes the result or loops on the newer contents.
                    addKeywordToDomainCompletedEventHandler = System.Threading.Interlocked.CompareExchange<AddKeywordToDomainCompletedEventHandler>(ref this.bt, addKeywordToDomainCompletedEventHandler2, addKeywordToDomainCompletedEventHandler1);
                }
                while ((object)addKeywordToDomainCompletedEventHandler != (object)addKeywordToDomainCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event VELTEVIKInsertFileCompletedEventHandler VELTEVIKInsertFileCompleted {
            // Add accessor for VELTEVIKInsertFileCompleted on bu. The plain insert and the insert
            // with category keywords keep separate lists in bu and bx.
            add {
                // This read is the first snapshot of bu.
                VELTEVIKInsertFileCompletedEventHandler velteVikInsertFileCompletedEventHandler = this.bu;
                VELTEVIKInsertFileCompletedEventHandler velteVikInsertFileCompletedEventHandler1;
                do {
                    velteVikInsertFileCompletedEventHandler1 = velteVikInsertFileCompletedEventHandler;
                    // Combine appends value to bu's current list.
                    VELTEVIKInsertFileCompletedEventHandler velteVikInsertFileCompletedEventHandler2 = (VELTEVIKInsertFileCompletedEventHandler)System.Delegate.Combine(velteVikInsertFileCompletedEventHandler1, value);
                    // This swap publishes the list to bu only if the snapshot is still current.
                    velteVikInsertFileCompletedEventHandler = System.Threading.Interlocked.CompareExchange<VELTEVIKInsertFileCompletedEventHandler>(ref this.bu, velteVikInsertFileCompletedEventHandler2, velteVikInsertFileCompletedEventHandler1);
                }
                while ((object)velteVikInsertFileCompletedEventHandler != (object)velteVikInsertFileCompletedEventHandler1);
            }
            // This accessor unsubscribes from bu, the list for the plain insert.
            remove {
                // Starting snapshot of bu.
                VELTEVIKInsertFileCompletedEventHandler velteVikInsertFileCompletedEventHandler = this.bu;
                VELTEVIKInsertFileCompletedEventHandler velteVikInsertFileCompletedEventHandler1;
                do {
                    velteVikInsertFileCompletedEventHandler1 = velteVikInsertFileCompletedEventHandler;
                    // Remove takes value out of the snapshot.
                    VELTEVIKInsertFileCompletedEventHandler velteVikInsertFileCompletedEventHandler2 = (VELTEVIKInsertFileCompletedEventHandler)System.Delegate.Remove(velteVikInsertFileCompletedEventHandler1, value);
                    // This swap writes the result to bu or retries after a concurrent change.
                    velteVikInsertFileCompletedEventHandler = System.Threading.Interlocked.CompareExchange<VELTEVIKInsertFileCompletedEventHandler>(ref this.bu, velteVikInsertFileCompletedEventHandler2, velteVikInsertFileCompletedEventHandler1);
                }
                while ((object)velteVikInsertFileCompletedEventHandler != (object)velteVikInsertFileCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event PrepareEmailListCompletedEventHandler PrepareEmailListCompleted {
            // Handlers for PrepareEmailListCompleted are kept in bv.
            add {
                // This read is the initial snapshot of bv.
                PrepareEmailListCompletedEventHandler prepareEmailListCompletedEventHandler = this.bv;
                PrepareEmailListCompletedEventHandler prepareEmailListCompletedEventHandler1;
                do {
                    prepareEmailListCompletedEventHandler1 = prepareEmailListCompletedEventHandler;
                    // Combine builds the new list from the snapshot plus value.
                    PrepareEmailListCompletedEventHandler prepareEmailListCompletedEventHandler2 = (PrepareEmailListCompletedEventHandler)System.Delegate.Combine(prepareEmailListCompletedEventHandler1, value);
                    // This swap publishes the list to bv or returns newer contents for another
                    // pass.
                    prepareEmailListCompletedEventHandler = System.Threading.Interlocked.CompareExchange<PrepareEmailListCompletedEventHandler>(ref this.bv, prepareEmailListCompletedEventHandler2, prepareEmailListCompletedEventHandler1);
                }
                while ((object)prepareEmailListCompletedEventHandler != (object)prepareEmailListCompletedEventHandler1);
            }
            // This accessor unsubscribes from bv.
            remove {
                // Starting snapshot of bv.
                PrepareEmailListCompletedEventHandler prepareEmailListCompletedEventHandler = this.bv;
                PrepareEmailListCompletedEventHandler prepareEmailListCompletedEventHandler1;
                do {
                    prepareEmailListCompletedEventHandler1 = prepareEmailListCompletedEventHandler;
                    // Remove drops the last occurrence of value.
                    PrepareEmailListCompletedEventHandler prepareEmailListCompletedEventHandler2 = (PrepareEmailListCompletedEventHandler)System.Delegate.Remove(prepareEmailListCompletedEventHandler1, value);
                    // On a failed swap, the loop recomputes the removal from the returned list.
                    prepareEmailListCompletedEventHandler = System.Threading.Interlocked.CompareExchange<PrepareEmailListCompletedEventHandler>(ref this.bv, prepareEmailListCompletedEventHandler2, prepareEmailListCompletedEventHandler1);
                }
                while ((object)prepareEmailListCompletedEventHandler != (object)prepareEmailListCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event VELTEVIKInsertEmailCompletedEventHandler VELTEVIKInsertEmailCompleted {
            // Add accessor for VELTEVIKInsertEmailCompleted on bw.
            add {
                // This read is the first snapshot of bw.
                VELTEVIKInsertEmailCompletedEventHandler velteVikInsertEmailCompletedEventHandler = this.bw;
                VELTEVIKInsertEmailCompletedEventHandler velteVikInsertEmailCompletedEventHandler1;
                do {
                    velteVikInsertEmailCompletedEventHandler1 = velteVikInsertEmailCompletedEventHandler;
                    // Combine appends value after bw's existing handlers.
                    VELTEVIKInsertEmailCompletedEventHandler velteVikInsertEmailCompletedEventHandler2 = (VELTEVIKInsertEmailCompletedEventHandler)System.Delegate.Combine(velteVikInsertEmailCompletedEventHandler1, value);
                    // This swap writes the list to bw only when the snapshot still matches.
                    velteVikInsertEmailCompletedEventHandler = System.Threading.Interlocked.CompareExchange<VELTEVIKInsertEmailCompletedEventHandler>(ref this.bw, velteVikInsertEmailCompletedEventHandler2, velteVikInsertEmailCompletedEventHandler1);
                }
                while ((object)velteVikInsertEmailCompletedEventHandler != (object)velteVikInsertEmailCompletedEventHandler1);
            }
            // This accessor unsubscribes from bw.
            remove {
                // Starting snapshot of bw.
                VELTEVIKInsertEmailCompletedEventHandler velteVikInsertEmailCompletedEventHandler = this.bw;
                VELTEVIKInsertEmailCompletedEventHandler velteVikInsertEmailCompletedEventHandler1;
                do {
                    velteVikInsertEmailCompletedEventHandler1 = velteVikInsertEmailCompletedEventHandler;
                    // Remove returns the snapshot unchanged when value was never subscribed.
                    VELTEVIKInsertEmailCompletedEventHandler velteVikInsertEmailCompletedEventHandler2 = (VELTEVIKInsertEmailCompletedEventHandler)System.Delegate.Remove(velteVikInsertEmailCompletedEventHandler1, value);
                    // This swap publishes the result to bw or triggers a retry.
                    velteVikInsertEmailCompletedEventHandler = System.Threading.Interlocked.CompareExchange<VELTEVIKInsertEmailCompletedEventHandler>(ref this.bw, velteVikInsertEmailCompletedEventHandler2, velteVikInsertEmailCompletedEventHandler1);
                }
                while ((object)velteVikInsertEmailCompletedEventHandler != (object)velteVikInsertEmailCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event VELTEVIKInsertFileWithCtgKwdCompletedEventHandler VELTEVIKInsertFileWithCtgKwdCompleted {
            // Add accessor for VELTEVIKInsertFileWithCtgKwdCompleted on bx.
            add {
                // This read is the initial snapshot of bx.
                VELTEVIKInsertFileWithCtgKwdCompletedEventHandler velteVikInsertFileWithCtgKwdCompletedEventHandler = this.bx;
                VELTEVIKInsertFileWithCtgKwdCompletedEventHandler velteVikInsertFileWithCtgKwdCompletedEventHandler1;
                do {
                    velteVikInsertFileWithCtgKwdCompletedEventHandler1 = velteVikInsertFileWithCtgKwdCompletedEventHandler;
                    // Combine builds the new list for bx. Handlers added here do not run for the
                    // plain insert event.
                    VELTEVIKInsertFileWithCtgKwdCompletedEventHandler velteVikInsertFileWithCtgKwdCompletedEventHandler2 = (VELTEVIKInsertFileWithCtgKwdCompletedEventHandler)System.Delegate.Combine(velteVikInsertFileWithCtgKwdCompletedEventHandler1, value);
                    // This swap publishes the list to bx against an unchanged snapshot.
                    velteVikInsertFileWithCtgKwdCompletedEventHandler = System.Threading.Interlocked.CompareExchange<VELTEVIKInsertFileWithCtgKwdCompletedEventHandler>(ref this.bx, velteVikInsertFileWithCtgKwdCompletedEventHandler2, velteVikInsertFileWithCtgKwdCompletedEventHandler1);
                }
                while ((object)velteVikInsertFileWithCtgKwdCompletedEventHandler != (object)velteVikInsertFileWithCtgKwdCompletedEventHandler1);
            }
            // This accessor unsubscribes from bx.
            remove {
                // Starting snapshot of bx.
                VELTEVIKInsertFileWithCtgKwdCompletedEventHandler velteVikInsertFileWithCtgKwdCompletedEventHandler = this.bx;
                VELTEVIKInsertFileWithCtgKwdCompletedEventHandler velteVikInsertFileWithCtgKwdCompletedEventHandler1;
                do {
                    velteVikInsertFileWithCtgKwdCompletedEventHandler1 = velteVikInsertFileWithCtgKwdCompletedEventHandler;
                    // Remove takes out the last occurrence of value.
                    VELTEVIKInsertFileWithCtgKwdCompletedEventHandler velteVikInsertFileWithCtgKwdCompletedEventHandler2 = (VELTEVIKInsertFileWithCtgKwdCompletedEventHandler)System.Delegate.Remove(velteVikInsertFileWithCtgKwdCompletedEventHandler1, value);
                    // This swap writes the result to bx or loops on the newer contents.
                    velteVikInsertFileWithCtgKwdCompletedEventHandler = System.Threading.Interlocked.CompareExchange<VELTEVIKInsertFileWithCtgKwdCompletedEventHandler>(ref this.bx, velteVikInsertFileWithCtgKwdCompletedEventHandler2, velteVikInsertFileWithCtgKwdCompletedEventHandler1);
                }
                while ((object)velteVikInsertFileWithCtgKwdCompletedEventHandler != (object)velteVikInsertFileWithCtgKwdCompletedEventHandler1);
            }
        }

        /// <remarks/>
        public event VELTEVIKTestQueryCompletedEventHandler VELTEVIKTestQueryCompleted {
            // Add accessor for VELTEVIKTestQueryCompleted, which uses bz.
            add {
                // This read is the first snapshot of bz.
                VELTEVIKTestQueryCompletedEventHandler velteVikTestQueryCompletedEventHandler = this.bz;
                VELTEVIKTestQueryCompletedEventHandler velteVikTestQueryCompletedEventHandler1;
                do {
                    velteVikTestQueryCompletedEventHandler1 = velteVikTestQueryCompletedEventHandler;
                    // Combine appends value to bz's current list.
                    VELTEVIKTestQueryCompletedEventHandler velteVikTestQueryCompletedEventHandler2 = (VELTEVIKTestQueryCompletedEventHandler)System.Delegate.Combine(velteVikTestQueryCompletedEventHandler1, value);
                    // This swap publishes the list to bz only if no other thread changed the
                    // field.
                    velteVikTestQueryCompletedEventHandler = System.Threading.Interlocked.CompareExchange<VELTEVIKTestQueryCompletedEventHandler>(ref this.bz, velteVikTestQueryCompletedEventHandler2, velteVikTestQueryCompletedEventHandler1);
                }
                while ((object)velteVikTestQueryCompletedEventHandler != (object)velteVikTestQueryCompletedEventHandler1);
            }
            // This accessor unsubscribes from bz, the last of the event fields in this class.
            remove {
                // Starting snapshot of bz.
                VELTEVIKTestQueryCompletedEventHandler velteVikTestQueryCompletedEventHandler = this.bz;
                VELTEVIKTestQueryCompletedEventHandler velteVikTestQueryCompletedEventHandler1;
                do {
                    velteVikTestQueryCompletedEventHandler1 = velteVikTestQueryCompletedEventHandler;
                    // Remove leaves null when value was the only subscriber.
                    VELTEVIKTestQueryCompletedEventHandler velteVikTestQueryCompletedEventHandler2 = (VELTEVIKTestQueryCompletedEventHandler)System.Delegate.Remove(velteVikTestQueryCompletedEventHandler1, value);
                    // This swap writes the result to bz or hands back newer contents, and the loop
                    // then repeats the removal on that list.
                    velteVikTestQueryCompletedEventHandler = System.Threading.Interlocked.CompareExchange<VELTEVIKTestQueryCompletedEventHandler>(ref this.bz, velteVikTestQueryCompletedEventHandler2, velteVikTestQueryCompletedEventHandler1);
                }
                while ((object)velteVikTestQueryCompletedEventHandler != (object)velteVikTestQueryCompletedEventHandler1);
            }
        }
    }
}
