# Environment for every run of the project's code on Mono (sourced by the start and test scripts).
# RUN_DIR holds the run-time state: registry, event log, NTLM user file, service data.
export RUN_DIR="${RUN_DIR:-$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)/.run}"
mkdir -p "$RUN_DIR/registry" "$RUN_DIR/eventlog"
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$RUN_DIR/registry}"
export MONO_EVENTLOG_TYPE="local:$RUN_DIR/eventlog"
[ -f "$RUN_DIR/ntlm_user" ] || echo "NORDETRA:oitwebuser:oitwebuser" > "$RUN_DIR/ntlm_user"
export NTLM_USER_FILE="$RUN_DIR/ntlm_user"
