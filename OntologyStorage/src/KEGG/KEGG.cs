/*
 * Keeps the handler lists for twenty-six completion events on a SOAP web-service client class that
 * derives from SoapHttpClientProtocol. Each event stores its handlers in its own delegate field,
 * named after the event with a Field suffix. Its add and remove accessors update that field
 * without locks. They read the field, build a new multicast delegate with Delegate.Combine or
 * Delegate.Remove, and publish it with Interlocked.CompareExchange, retrying until no other thread
 * changed the field in between. Delegates are immutable, so any code that reads a field gets a
 * complete handler list, never a half-built one. The event blocks share no state with each other.
 */
namespace OntologyStorage.KEGG {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class KEGG : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event get_reactions_by_compoundCompletedEventHandler get_reactions_by_compoundCompleted {
            // Subscribing runs a compare-and-swap loop instead of taking a lock, so two threads
            // adding handlers at the same moment cannot lose either handler.
            add {
                // The field is read once here. Later passes take the fresh value that
                // CompareExchange returns instead of reading the field again, and a stale first
                // read only costs one extra pass.
                get_reactions_by_compoundCompletedEventHandler current = this.get_reactions_by_compoundCompletedField;
                get_reactions_by_compoundCompletedEventHandler previous;
                do {
                    previous = current;
                    // Worked example: the field holds [A] and B is added. Combine builds a new [A,
                    // B], and CompareExchange stores it only if the field still refers to the [A]
                    // read as previous. If another thread has meanwhile stored [A, C], nothing is
                    // stored and [A, C] is returned. The loop test then sees a different
                    // reference, and the next pass builds [A, C, B].
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_reactions_by_compoundCompletedField, ((get_reactions_by_compoundCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            // Unsubscribing mirrors the add loop, so a removal racing an addition on another
            // thread still leaves both changes applied.
            remove {
                get_reactions_by_compoundCompletedEventHandler current = this.get_reactions_by_compoundCompletedField;
                get_reactions_by_compoundCompletedEventHandler previous;
                do {
                    previous = current;
                    // Delegate.Remove takes out the last occurrence of the given handler's
                    // invocation list. When nothing is left it returns null, so the field goes
                    // back to null once the final handler is removed.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_reactions_by_compoundCompletedField, ((get_reactions_by_compoundCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }
        
        /// <remarks/>
        public event get_enzymes_by_glycanCompletedEventHandler get_enzymes_by_glycanCompleted {
            // Each event owns its own backing field, so contention on one event never forces a
            // retry on another.
            add {
                get_enzymes_by_glycanCompletedEventHandler current = this.get_enzymes_by_glycanCompletedField;
                get_enzymes_by_glycanCompletedEventHandler previous;
                do {
                    // previous is both the snapshot the new delegate is built from and the
                    // comparand. A store therefore happens only if the field still holds exactly
                    // this snapshot.
                    previous = current;
                    // On the first subscription the field is null, and Delegate.Combine(null,
                    // value) returns value itself, so the field then refers directly to the single
                    // handler.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_enzymes_by_glycanCompletedField, ((get_enzymes_by_glycanCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                get_enzymes_by_glycanCompletedEventHandler current = this.get_enzymes_by_glycanCompletedField;
                get_enzymes_by_glycanCompletedEventHandler previous;
                do {
                    previous = current;
                    // If value was never subscribed, Remove returns previous unchanged. The swap
                    // writes back the same reference, CompareExchange returns previous, and the
                    // loop exits after one pass with nothing changed.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_enzymes_by_glycanCompletedField, ((get_enzymes_by_glycanCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }
        
        /// <remarks/>
        public event get_enzymes_by_compoundCompletedEventHandler get_enzymes_by_compoundCompleted {
            // Adding the same handler twice is allowed. Combine appends a second copy, so that
            // handler runs twice whenever the event is raised.
            add {
                get_enzymes_by_compoundCompletedEventHandler current = this.get_enzymes_by_compoundCompletedField;
                get_enzymes_by_compoundCompletedEventHandler previous;
                do {
                    previous = current;
                    // The cast back to the event's handler type is needed because Delegate.Combine
                    // returns the base Delegate type. Both operands here have the same handler
                    // type, so the result does too.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_enzymes_by_compoundCompletedField, ((get_enzymes_by_compoundCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                get_enzymes_by_compoundCompletedEventHandler current = this.get_enzymes_by_compoundCompletedField;
                get_enzymes_by_compoundCompletedEventHandler previous;
                do {
                    previous = current;
                    // With a handler subscribed twice, one removal takes out only the later copy,
                    // leaving [A] from [A, A]. A second removal empties the list and stores null.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_enzymes_by_compoundCompletedField, ((get_enzymes_by_compoundCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }
        
        /// <remarks/>
        public event get_pathways_by_compoundsCompletedEventHandler get_pathways_by_compoundsCompleted {
            // Combine never alters an existing list; it returns a new one. Code that copied the
            // old reference before this swap keeps seeing the old list.
            add {
                get_pathways_by_compoundsCompletedEventHandler current = this.get_pathways_by_compoundsCompletedField;
                get_pathways_by_compoundsCompletedEventHandler previous;
                do {
                    previous = current;
                    // The success check compares references, not contents. Even if another thread
                    // stored a different delegate with an identical list, this pass retries
                    // instead of overwriting it.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_pathways_by_compoundsCompletedField, ((get_pathways_by_compoundsCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                get_pathways_by_compoundsCompletedEventHandler current = this.get_pathways_by_compoundsCompletedField;
                get_pathways_by_compoundsCompletedEventHandler previous;
                do {
                    previous = current;
                    // Only the field is swapped. A handler removed while another thread still
                    // holds the old delegate can therefore be called once more through that old
                    // copy.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_pathways_by_compoundsCompletedField, ((get_pathways_by_compoundsCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }
        
        /// <remarks/>
        public event get_pathways_by_glycansCompletedEventHandler get_pathways_by_glycansCompleted {
            add {
                get_pathways_by_glycansCompletedEventHandler current = this.get_pathways_by_glycansCompletedField;
                get_pathways_by_glycansCompletedEventHandler previous;
                // The loop ends only when CompareExchange reports that it found previous, which
                // means this pass's new delegate was actually stored.
                do {
                    previous = current;
                    // The field is passed by ref so that CompareExchange can read it and
                    // conditionally replace it as one atomic step. A separate read and write would
                    // let another thread's update land in between and be overwritten.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_pathways_by_glycansCompletedField, ((get_pathways_by_glycansCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                get_pathways_by_glycansCompletedEventHandler current = this.get_pathways_by_glycansCompletedField;
                get_pathways_by_glycansCompletedEventHandler previous;
                do {
                    previous = current;
                    // When value is null, Delegate.Remove returns previous as it stands, so
                    // unsubscribing null leaves the list untouched.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_pathways_by_glycansCompletedField, ((get_pathways_by_glycansCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }
        
        /// <remarks/>
        public event get_compounds_by_pathwayCompletedEventHandler get_compounds_by_pathwayCompleted {
            add {
                get_compounds_by_pathwayCompletedEventHandler current = this.get_compounds_by_pathwayCompletedField;
                get_compounds_by_pathwayCompletedEventHandler previous;
                // The loop test casts both sides to object so that != compares references. The
                // delegate != operator compares invocation lists by value, so two distinct
                // delegates with equal lists would otherwise look like a successful swap.
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_compounds_by_pathwayCompletedField, ((get_compounds_by_pathwayCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                get_compounds_by_pathwayCompletedEventHandler current = this.get_compounds_by_pathwayCompletedField;
                get_compounds_by_pathwayCompletedEventHandler previous;
                do {
                    previous = current;
                    // As with the add loop, a failed swap here discards the delegate that Remove
                    // built, and the next pass removes value from the list that another thread
                    // just stored.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_compounds_by_pathwayCompletedField, ((get_compounds_by_pathwayCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }
        
        /// <remarks/>
        public event get_glycans_by_pathwayCompletedEventHandler get_glycans_by_pathwayCompleted {
            // Handlers are called in the order they were added, since Combine appends each new
            // handler at the end of the invocation list.
            add {
                get_glycans_by_pathwayCompletedEventHandler current = this.get_glycans_by_pathwayCompletedField;
                get_glycans_by_pathwayCompletedEventHandler previous;
                do {
                    previous = current;
                    // Under contention this pass can repeat several times. Each failed pass
                    // allocates a combined delegate that is thrown away, but the loop never blocks
                    // or waits.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_glycans_by_pathwayCompletedField, ((get_glycans_by_pathwayCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                get_glycans_by_pathwayCompletedEventHandler current = this.get_glycans_by_pathwayCompletedField;
                get_glycans_by_pathwayCompletedEventHandler previous;
                do {
                    previous = current;
                    // Removing a combined delegate such as [B, C] takes out that exact contiguous
                    // run. If the run does not appear in that order, for example in [B, A, C], the
                    // list is returned unchanged.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_glycans_by_pathwayCompletedField, ((get_glycans_by_pathwayCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }
        
        /// <remarks/>
        public event get_compounds_by_reactionCompletedEventHandler get_compounds_by_reactionCompleted {
            add {
                // current and previous are locals, so each thread works on its own snapshot; only
                // the field itself is shared between threads.
                get_compounds_by_reactionCompletedEventHandler current = this.get_compounds_by_reactionCompletedField;
                get_compounds_by_reactionCompletedEventHandler previous;
                do {
                    previous = current;
                    // Delegate.Combine(previous, null) returns previous itself, so adding null
                    // leaves the field as it was after a single pass.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_compounds_by_reactionCompletedField, ((get_compounds_by_reactionCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                get_compounds_by_reactionCompletedEventHandler current = this.get_compounds_by_reactionCompletedField;
                get_compounds_by_reactionCompletedEventHandler previous;
                do {
                    previous = current;
                    // Example: from [A, B, C], removing B yields a new [A, C]. The old [A, B, C]
                    // object stays as it was for any code still holding it.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_compounds_by_reactionCompletedField, ((get_compounds_by_reactionCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }
        
        /// <remarks/>
        public event get_glycans_by_reactionCompletedEventHandler get_glycans_by_reactionCompleted {
            // Example: three threads each add one handler at once. Some first swaps fail, but
            // every retry builds on the latest list, so the field ends holding all three in
            // whichever order their swaps landed.
            add {
                get_glycans_by_reactionCompletedEventHandler current = this.get_glycans_by_reactionCompletedField;
                get_glycans_by_reactionCompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_glycans_by_reactionCompletedField, ((get_glycans_by_reactionCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                get_glycans_by_reactionCompletedEventHandler current = this.get_glycans_by_reactionCompletedField;
                get_glycans_by_reactionCompletedEventHandler previous;
                do {
                    previous = current;
                    // The remove loop can also retry when an add is racing it. The retry re-runs
                    // Remove on the list that includes the newly added handler, so that handler
                    // survives.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_glycans_by_reactionCompletedField, ((get_glycans_by_reactionCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }
        
        /// <remarks/>
        public event get_compounds_by_enzymeCompletedEventHandler get_compounds_by_enzymeCompleted {
            // This event's handlers live only in this event's field; adding here has no effect on
            // the other completion events.
            add {
                get_compounds_by_enzymeCompletedEventHandler current = this.get_compounds_by_enzymeCompletedField;
                get_compounds_by_enzymeCompletedEventHandler previous;
                do {
                    previous = current;
                    // The cast cannot fail at run time. Delegate.Combine throws instead when given
                    // two different delegate types, which cannot happen here because both operands
                    // share one declared type.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_compounds_by_enzymeCompletedField, ((get_compounds_by_enzymeCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                get_compounds_by_enzymeCompletedEventHandler current = this.get_compounds_by_enzymeCompletedField;
                get_compounds_by_enzymeCompletedEventHandler previous;
                do {
                    previous = current;
                    // Once the field is null, a later removal just passes null through Remove,
                    // which returns null, so the field stays null.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_compounds_by_enzymeCompletedField, ((get_compounds_by_enzymeCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }
        
        /// <remarks/>
        public event get_glycans_by_enzymeCompletedEventHandler get_glycans_by_enzymeCompleted {
            // The add and remove bodies take no lock, so a subscriber can attach or detach from
            // any thread without waiting, including from inside a running handler.
            add {
                get_glycans_by_enzymeCompletedEventHandler current = this.get_glycans_by_enzymeCompletedField;
                get_glycans_by_enzymeCompletedEventHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_glycans_by_enzymeCompletedField, ((get_glycans_by_enzymeCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                get_glycans_by_enzymeCompletedEventHandler current = this.get_glycans_by_enzymeCompletedField;
                get_glycans_by_enzymeCompletedEventHandler previous;
                do {
                    previous = current;
                    // A handler that detaches from inside its own callback is still in the list
                    // being invoked at that moment, because that list object is never modified. It
                    // drops out only from later invocations of the event.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_glycans_by_enzymeCompletedField, ((get_glycans_by_enzymeCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }
        
        /// <remarks/>
        public event convert_mol_to_kcfCompletedEventHandler convert_mol_to_kcfCompleted {
            // Subscription for the conversion event uses the same add-and-retry scheme as the
            // query events.
            add {
                convert_mol_to_kcfCompletedEventHandler current = this.convert_mol_to_kcfCompletedField;
                convert_mol_to_kcfCompletedEventHandler previous;
                do {
                    previous = current;
                    // Example: the field holds null and two threads add X and Y together. One swap
                    // succeeds with [X]. The other fails, gets [X] back, and retries to store [X,
                    // Y].
                    current = System.Threading.Interlocked.CompareExchange(ref this.convert_mol_to_kcfCompletedField, ((convert_mol_to_kcfCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                convert_mol_to_kcfCompletedEventHandler current = this.convert_mol_to_kcfCompletedField;
                convert_mol_to_kcfCompletedEventHandler previous;
                do {
                    previous = current;
                    // Removing a handler that appears in the middle, as B in [A, B, C], keeps the
                    // relative order of the rest: [A, C].
                    current = System.Threading.Interlocked.CompareExchange(ref this.convert_mol_to_kcfCompletedField, ((convert_mol_to_kcfCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }
        
        /// <remarks/>
        public event get_kos_by_pathwayCompletedEventHandler get_kos_by_pathwayCompleted {
            // Subscribing is safe to call concurrently with unsubscribing on this same event,
            // because both loops swap the same field atomically.
            add {
                get_kos_by_pathwayCompletedEventHandler current = this.get_kos_by_pathwayCompletedField;
                get_kos_by_pathwayCompletedEventHandler previous;
                do {
                    previous = current;
                    // The comparand is the local previous, not a fresh read of the field. That is
                    // what makes a change by another thread between the read and the swap
                    // detectable.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_kos_by_pathwayCompletedField, ((get_kos_by_pathwayCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                get_kos_by_pathwayCompletedEventHandler current = this.get_kos_by_pathwayCompletedField;
                get_kos_by_pathwayCompletedEventHandler previous;
                do {
                    previous = current;
                    // A removal that finds the handler absent still performs one CompareExchange,
                    // writing back the same reference, and changes nothing.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_kos_by_pathwayCompletedField, ((get_kos_by_pathwayCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }
        
        /// <remarks/>
        public event get_pathways_by_kosCompletedEventHandler get_pathways_by_kosCompleted {
            // Same pattern as the pathway events above. Each accessor works only on this event's
            // backing field.
            add {
                get_pathways_by_kosCompletedEventHandler current = this.get_pathways_by_kosCompletedField;
                get_pathways_by_kosCompletedEventHandler previous;
                do {
                    previous = current;
                    // Combine with a multicast value such as [D, E] appends both handlers in
                    // order, so [A] becomes [A, D, E].
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_pathways_by_kosCompletedField, ((get_pathways_by_kosCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                get_pathways_by_kosCompletedEventHandler current = this.get_pathways_by_kosCompletedField;
                get_pathways_by_kosCompletedEventHandler previous;
                do {
                    previous = current;
                    // Remove matches delegates by target and method, so a new delegate instance
                    // built from the same method and object removes the earlier subscription.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_pathways_by_kosCompletedField, ((get_pathways_by_kosCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }
        
        /// <remarks/>
        public event search_compounds_by_nameCompletedEventHandler search_compounds_by_nameCompleted {
            // Subscribing to the name-search completion event goes through the same lock-free loop
            // as every other event in the class.
            add {
                search_compounds_by_nameCompletedEventHandler current = this.search_compounds_by_nameCompletedField;
                search_compounds_by_nameCompletedEventHandler previous;
                do {
                    previous = current;
                    // Example: the field holds [A, B] and C is added while no other thread writes.
                    // The swap succeeds on the first pass and the field becomes [A, B, C].
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_compounds_by_nameCompletedField, ((search_compounds_by_nameCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                search_compounds_by_nameCompletedEventHandler current = this.search_compounds_by_nameCompletedField;
                search_compounds_by_nameCompletedEventHandler previous;
                do {
                    previous = current;
                    // After the last handler is removed the field is null, and
                    // Delegate.Combine(null, h) on a later add starts a fresh one-handler list.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_compounds_by_nameCompletedField, ((search_compounds_by_nameCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }

        /// <remarks/>
        public event search_glycans_by_nameCompletedEventHandler search_glycans_by_nameCompleted {
            // Adding repeats only when another thread has changed this event's field since it was
            // read. Changes to other fields never cause a retry.
            add {
                search_glycans_by_nameCompletedEventHandler current = this.search_glycans_by_nameCompletedField;
                search_glycans_by_nameCompletedEventHandler previous;
                do {
                    previous = current;
                    // The new delegate is built from previous, not from the field, so it always
                    // reflects exactly the snapshot that the swap will check against.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_glycans_by_nameCompletedField, ((search_glycans_by_nameCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                search_glycans_by_nameCompletedEventHandler current = this.search_glycans_by_nameCompletedField;
                search_glycans_by_nameCompletedEventHandler previous;
                do {
                    previous = current;
                    // Example: [A, B, A] minus A gives [A, B], because the last occurrence of A is
                    // the one removed.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_glycans_by_nameCompletedField, ((search_glycans_by_nameCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }

        /// <remarks/>
        public event search_compounds_by_compositionCompletedEventHandler search_compounds_by_compositionCompleted {
            // Handlers for the composition-search completion are kept in their own field, separate
            // from the name- and mass-search events.
            add {
                search_compounds_by_compositionCompletedEventHandler current = this.search_compounds_by_compositionCompletedField;
                search_compounds_by_compositionCompletedEventHandler previous;
                do {
                    previous = current;
                    // If value is already the whole list, as A added to [A], the result [A, A]
                    // holds two entries, and both run when the event fires.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_compounds_by_compositionCompletedField, ((search_compounds_by_compositionCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                search_compounds_by_compositionCompletedEventHandler current = this.search_compounds_by_compositionCompletedField;
                search_compounds_by_compositionCompletedEventHandler previous;
                do {
                    previous = current;
                    // Removing [A, A] from [A, A, B] takes out that exact two-handler run and
                    // leaves [B].
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_compounds_by_compositionCompletedField, ((search_compounds_by_compositionCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }

        /// <remarks/>
        public event search_compounds_by_massCompletedEventHandler search_compounds_by_massCompleted {
            // Subscription for the compound mass-search completion follows the same
            // compare-and-swap loop.
            add {
                search_compounds_by_massCompletedEventHandler current = this.search_compounds_by_massCompletedField;
                search_compounds_by_massCompletedEventHandler previous;
                do {
                    previous = current;
                    // Any number of retries ends as soon as one pass meets no concurrent writer,
                    // so the handler is added exactly once.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_compounds_by_massCompletedField, ((search_compounds_by_massCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                search_compounds_by_massCompletedEventHandler current = this.search_compounds_by_massCompletedField;
                search_compounds_by_massCompletedEventHandler previous;
                do {
                    previous = current;
                    // A removal that loses a race re-reads nothing itself; it uses the value
                    // CompareExchange handed back as the next snapshot.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_compounds_by_massCompletedField, ((search_compounds_by_massCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }

        /// <remarks/>
        public event search_glycans_by_massCompletedEventHandler search_glycans_by_massCompleted {
            // The glycan mass-search completion event keeps its handlers in a separate field from
            // the compound mass-search event.
            add {
                search_glycans_by_massCompletedEventHandler current = this.search_glycans_by_massCompletedField;
                search_glycans_by_massCompletedEventHandler previous;
                do {
                    previous = current;
                    // A null field combined with a null value stays null, so adding null to an
                    // event with no handlers stores null.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_glycans_by_massCompletedField, ((search_glycans_by_massCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                search_glycans_by_massCompletedEventHandler current = this.search_glycans_by_massCompletedField;
                search_glycans_by_massCompletedEventHandler previous;
                do {
                    previous = current;
                    // After [A] minus A the field is null, not an empty delegate, so code that
                    // reads it must allow for null.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_glycans_by_massCompletedField, ((search_glycans_by_massCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }

        /// <remarks/>
        public event search_glycans_by_compositionCompletedEventHandler search_glycans_by_compositionCompleted {
            // Same add loop as the other composition-search events, operating only on this event's
            // field.
            add {
                search_glycans_by_compositionCompletedEventHandler current = this.search_glycans_by_compositionCompletedField;
                search_glycans_by_compositionCompletedEventHandler previous;
                do {
                    previous = current;
                    // Because each pass allocates its combined delegate before trying the swap, a
                    // failed swap leaves no partial state behind.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_glycans_by_compositionCompletedField, ((search_glycans_by_compositionCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                search_glycans_by_compositionCompletedEventHandler current = this.search_glycans_by_compositionCompletedField;
                search_glycans_by_compositionCompletedEventHandler previous;
                do {
                    previous = current;
                    // Removing from a field that is already null leaves it null:
                    // Delegate.Remove(null, value) returns null.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_glycans_by_compositionCompletedField, ((search_glycans_by_compositionCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }

        /// <remarks/>
        public event search_compounds_by_subcompCompletedEventHandler search_compounds_by_subcompCompleted {
            // The substructure-search completion event has the same thread-safe subscription
            // semantics as the events above.
            add {
                search_compounds_by_subcompCompletedEventHandler current = this.search_compounds_by_subcompCompletedField;
                search_compounds_by_subcompCompletedEventHandler previous;
                do {
                    previous = current;
                    // Example: [A] plus [B, C] gives [A, B, C] in a single successful swap, even
                    // though two handlers are added.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_compounds_by_subcompCompletedField, ((search_compounds_by_subcompCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                search_compounds_by_subcompCompletedEventHandler current = this.search_compounds_by_subcompCompletedField;
                search_compounds_by_subcompCompletedEventHandler previous;
                do {
                    previous = current;
                    // Example: the field holds [A, B, C] and C is removed. The result is the new
                    // [A, B], stored only if the field still refers to the snapshot read as
                    // previous.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_compounds_by_subcompCompletedField, ((search_compounds_by_subcompCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }

        /// <remarks/>
        public event search_glycans_by_kcamCompletedEventHandler search_glycans_by_kcamCompleted {
            // Adding a handler here affects only the kcam search completion event and none of the
            // other glycan searches.
            add {
                search_glycans_by_kcamCompletedEventHandler current = this.search_glycans_by_kcamCompletedField;
                search_glycans_by_kcamCompletedEventHandler previous;
                do {
                    previous = current;
                    // A handler added on one thread is visible to any later read of the field on
                    // another thread, because CompareExchange publishes it atomically.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_glycans_by_kcamCompletedField, ((search_glycans_by_kcamCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                search_glycans_by_kcamCompletedEventHandler current = this.search_glycans_by_kcamCompletedField;
                search_glycans_by_kcamCompletedEventHandler previous;
                do {
                    previous = current;
                    // Delegate.Remove with a value whose list matches the whole field returns
                    // null, so removing [A, B] from [A, B] clears the event.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_glycans_by_kcamCompletedField, ((search_glycans_by_kcamCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }

        /// <remarks/>
        public event get_linkdb_between_databasesCompletedEventHandler get_linkdb_between_databasesCompleted {
            // Subscription for the link-database completion event uses the same lock-free loop as
            // the search events.
            add {
                get_linkdb_between_databasesCompletedEventHandler current = this.get_linkdb_between_databasesCompletedField;
                get_linkdb_between_databasesCompletedEventHandler previous;
                do {
                    previous = current;
                    // Example: two threads add the same handler H at once. Both swaps eventually
                    // land, the field ends as [H, H], and H runs twice.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_linkdb_between_databasesCompletedField, ((get_linkdb_between_databasesCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                get_linkdb_between_databasesCompletedEventHandler current = this.get_linkdb_between_databasesCompletedField;
                get_linkdb_between_databasesCompletedEventHandler previous;
                do {
                    previous = current;
                    // Example: with the field at [H, H], one thread's removal leaves [H]. A second
                    // removal, even if it raced the first, retries and leaves null.
                    current = System.Threading.Interlocked.CompareExchange(ref this.get_linkdb_between_databasesCompletedField, ((get_linkdb_between_databasesCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }

        /// <remarks/>
        public event search_drugs_by_nameCompletedEventHandler search_drugs_by_nameCompleted {
            // The drug name-search completion keeps a list independent of the compound and glycan
            // name searches.
            add {
                search_drugs_by_nameCompletedEventHandler current = this.search_drugs_by_nameCompletedField;
                search_drugs_by_nameCompletedEventHandler previous;
                do {
                    previous = current;
                    // The loop needs no lock ordering or timeout; its only exit is a pass whose
                    // swap found the expected snapshot.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_drugs_by_nameCompletedField, ((search_drugs_by_nameCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                search_drugs_by_nameCompletedEventHandler current = this.search_drugs_by_nameCompletedField;
                search_drugs_by_nameCompletedEventHandler previous;
                do {
                    previous = current;
                    // Unsubscribing a delegate whose target object differs from the subscribed one
                    // does not match, so the list is left unchanged.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_drugs_by_nameCompletedField, ((search_drugs_by_nameCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }

        /// <remarks/>
        public event search_drugs_by_compositionCompletedEventHandler search_drugs_by_compositionCompleted {
            // Same pattern for the drug composition-search completion event, using its own backing
            // field.
            add {
                search_drugs_by_compositionCompletedEventHandler current = this.search_drugs_by_compositionCompletedField;
                search_drugs_by_compositionCompletedEventHandler previous;
                do {
                    previous = current;
                    // Example: with the field at [A], one add of B succeeds and stores [A, B]; no
                    // later pass runs because the returned value equals previous.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_drugs_by_compositionCompletedField, ((search_drugs_by_compositionCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                search_drugs_by_compositionCompletedEventHandler current = this.search_drugs_by_compositionCompletedField;
                search_drugs_by_compositionCompletedEventHandler previous;
                do {
                    previous = current;
                    // Each removal stores a new delegate object. A caller holding the pre-removal
                    // list still sees the removed handler in it.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_drugs_by_compositionCompletedField, ((search_drugs_by_compositionCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }

        /// <remarks/>
        public event search_drugs_by_massCompletedEventHandler search_drugs_by_massCompleted {
            // The drug mass-search completion event ends the set and uses the same add loop as all
            // the others.
            add {
                search_drugs_by_massCompletedEventHandler current = this.search_drugs_by_massCompletedField;
                search_drugs_by_massCompletedEventHandler previous;
                do {
                    previous = current;
                    // The final store here decides the list seen by any later read of the field.
                    // Concurrent adds to this event are all kept, in the order their swaps
                    // succeeded.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_drugs_by_massCompletedField, ((search_drugs_by_massCompletedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
            remove {
                search_drugs_by_massCompletedEventHandler current = this.search_drugs_by_massCompletedField;
                search_drugs_by_massCompletedEventHandler previous;
                do {
                    previous = current;
                    // As in every remove loop in this class, the field is replaced only through
                    // CompareExchange, so a concurrent add is never overwritten by a removal.
                    current = System.Threading.Interlocked.CompareExchange(ref this.search_drugs_by_massCompletedField, ((search_drugs_by_massCompletedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while (((object)(current)) != ((object)(previous)));
            }
        }
    }
}
